/*
 * Spawns traffic prefabs on a frame-counted delay and removes itself when a collider enters its
 * trigger.
 */
using UnityEngine;

public class Taffic : MonoBehaviour 
{
	public float seconds = 2;
	public float OFFTime = 0.01f;
	public GameObject traffic;
	public float guitime;
	private int r;
	
	public bool notinitialze = true;

	void Start () 
	{
		traffic = (GameObject)Instantiate(Resources.Load("traffic2"));
	}
	
	void OnTriggerEnter(Collider c)
	{
		Debug.Log("Enter"+c.gameObject.name);
		Destroy(this.transform.gameObject);
	}

	public bool notcondition(bool variab)
	{
		return notinitialze = variab;
	}
	

	void Update () 
	{
		// The countdown drops by OFFTime per frame, not per second. Counting 2 down by 0.01 takes
		// about 201 frames before a spawn.
		if(seconds >=0)
		{
			seconds -=OFFTime;
		}
		else
		{
		    seconds = 2.0f;
			if(notinitialze ==true)
			{
	        // The integer Random.Range excludes its upper bound, so only traffic0 or traffic1 is
	        // loaded.
	        r= Random.Range(0,2);
			traffic = (GameObject)Instantiate(Resources.Load("traffic" +r));
            }
		}
	}
}
