using UnityEngine;

/// <summary>
/// Counts down levelTime in whole seconds, measured from Awake. It shows the remaining time on a
/// TextMesh and triggers game over at zero.
/// </summary>
public class mytimer : MonoBehaviour 
{
	private bool isRunning = true;
	
	public static bool timepause = false;

	int elapsedSeconds;

	public int levelTime;
	int totalSeconds;
	int starttime;
	int restseconds;

	public GameObject TimerObject;
	 

	void Awake()
	{
		starttime = (int)Time.time;
		Debug.Log(starttime);
	}
	void Start () 
	{
	    totalSeconds = levelTime;
	}
	
	void Update () 
	{
      if(isRunning == true)
      {
       // Both values are truncated to whole seconds, so the display changes once per second.
       elapsedSeconds =  (int)Time.time - starttime;
	   restseconds = totalSeconds - elapsedSeconds;
       TimerObject.GetComponent<TextMesh>().text = restseconds.ToString();
      }

	  // Fires once: clearing isRunning also freezes restseconds at zero.
	  if(restseconds == 0 && isRunning)
       {

	    GamePlayScript.isGameOver = true;
		// Code 2 is passed to the GamePlay-tagged object.
		GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",2);
        isRunning = false;

		
		}
	}
}
