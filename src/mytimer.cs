using UnityEngine;

public class mytimer : MonoBehaviour 
{
	private bool Stoptimer = true;
	
	public static bool timepause = false;

	int temptime;

	public int levelTime;
	int temp;
	int starttime;
	int restseconds;

	public GameObject TimerObject;
	 

	void Awake()
	{
		// Whole seconds at Awake. The countdown is levelTime minus whole seconds elapsed since
		// then.
		starttime = (int)Time.time;
		Debug.Log(starttime);
	}
	void Start () 
	{
	    temp = levelTime;
	}
	
	void Update () 
	{
      if(Stoptimer == true)
      {
       temptime =  (int)Time.time - starttime;
	   restseconds = temp - temptime;
       TimerObject.GetComponent<TextMesh>().text = restseconds.ToString();
      }

	  // Fires once: clearing Stoptimer also freezes restseconds at zero.
	  if(restseconds == 0 && Stoptimer)
       {

	    GamePlayScript.isGameOver = true;
		// Sends 2; parking sends 1 when passengers run out.
		GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",2);
        Stoptimer = false;

		
		}
	}
}
