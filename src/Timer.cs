/*
 * Measures level time with pause support and reports when a set interval has passed. Elapsed time
 * is time since level load, minus the start mark, minus total paused time.
 */
using UnityEngine;

public class Timer:MonoBehaviour{
 
	private bool isStarted;
	private bool isPaused;
	private float timeDelay;	
	
	private double start=-1;
	private double startTime=-1;
	private double seconds=-1;
	
	
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	
	
	public void reset(){
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0.0f;
	}
	
	public void Start(){
		reset ();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
 
	public void pause(){
		
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	public void resume(){
		isPaused = false;
		// Adds the length of this pause to the running total. Calling resume without pause adds
		// time measured from the last pause mark.
		paused_seconds = paused_seconds + (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	
	public void SetTimeDuration(float t){
		timeDelay = t;
	}
	
	/// <summary>
	/// Shifting start forward shortens elapsed time. If start lands after the current time, the
	/// timer resets.
	/// </summary>
	public void Increment(float t){
		start = start + t;
		if(start > Time.timeSinceLevelLoad) {
			reset ();
		}
	}
	
	public void Decrement(float t){
		start = start - t;
		if(start < 0) {
			reset ();
		}
	}
	
	public int GetElapsedTime(){
		
		
		if(!isPaused){
		
			seconds =  Time.timeSinceLevelLoad - start - paused_seconds;
			return ((int)seconds);
		}
		else{
			return ((int)seconds);
		}
		
	}
	
	public float GetElapsedSeconds(){
		
		
		if(!isPaused){
			seconds =  Time.timeSinceLevelLoad - start -paused_seconds;
			return ((float)seconds);
		}
		else{
			return ((float)seconds);
		}
		
	}
	
	/// <summary>
	/// Returns true once per interval and rebases startTime to now, so ticks do not catch up. With
	/// timeDelay 0.2, seconds 0.45 and startTime 0.2, the gap 0.25 returns true and sets startTime
	/// to 0.45. While paused it always returns false.
	/// </summary>
	public bool Toggle(){
		if(!isPaused){
			seconds =  Time.timeSinceLevelLoad - start - paused_seconds;
			//set timer to null , when u want to stop it
			
			if(seconds - startTime >=  timeDelay){
				startTime = seconds;
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
		
		
		
	}
}
