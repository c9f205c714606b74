using UnityEngine;

/// <summary>
/// Turns the object toward target on the horizontal plane only.
/// </summary>
public class arrow : MonoBehaviour 
{
	public Transform target;
	int x;

	void Update () 
	{
		// Using the object's own y keeps it level instead of tilting.
		Vector3 targetPostition = new Vector3(target.position.x,this.transform.position.y,target.position.z);
		this.transform.LookAt(targetPostition);
	} 
}
