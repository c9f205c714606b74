/*
 * Watches this object's collisions for contacts on its own colliders tagged "Collider". Entering
 * such a contact sends DetectionMoney to the object tagged GamePlay. While the contact lasts,
 * isCollided stays true.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
	
	bool isCollided;
	bool isCollideEnter;
	
	bool touchingCollider = false;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		for(var i=0;i<collision.contacts.Length;i++)
		{
			ContactPoint contact = collision.contacts[i];
			Debug.Log(contact.thisCollider.name+"     "+contact.thisCollider.tag+"     "+contact.otherCollider.name+"    "+contact.otherCollider.tag);
			if(contact.thisCollider.tag == "Collider")
			{
				GameObject gamePlayScript = GameObject.FindGameObjectWithTag("GamePlay");
				gamePlayScript.SendMessage("DetectionMoney");
				
				isCollideEnter=true;
				break;
			}
		}
	}
	void OnCollisionExit(Collision collision)
	{
		isCollideEnter=false;
		Debug.Log("Exit Stay");
	}
	
	void OnCollisionStay(Collision collision)
	{
		// The loop stops at the first "Collider" contact; otherwise the flag comes from the last
		// contact checked. Once the game is over, no contact is checked and the previous flag
		// stays.
		for(var i=0;i<collision.contacts.Length && !GamePlayScript.isGameOver;i++)
		{
			
			ContactPoint contact = collision.contacts[i];
			
			if(contact.otherCollider.transform.tag == "Terrain")
			{
			}
			
			if(contact.thisCollider.tag == "Collider")
			{
				touchingCollider = true;
				
				break;
				
			}else{
				touchingCollider = false;
			}
		}
			
			
			if(touchingCollider && !isCollided)
			{
				isCollided = true;
				
			}else if(!touchingCollider)
			{
				isCollided = false;
			
			}
		
	}
}
