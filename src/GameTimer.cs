/*
 * Measures play time since the level loaded, minus paused spans, and reports when a set duration
 * has passed; GamePlayScript creates it with a duration and calls Pause, Resume and StartTime.
 * Elapsed seconds are Time.timeSinceLevelLoad − start − paused_seconds, so moving start shifts the
 * clock and each Pause/Resume pair grows paused_seconds.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	private double start;
	private double startTime;
	public double seconds;
	private bool isStarted;
	private double start_paused_seconds;
	private double paused_seconds;
	public bool isPaused;
	private float timeDelay;
	private float offsetx;
	
	public GameObject timetext;
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;  
	public Texture2D texture_gameplay_timerbar_back;
	private Rect timebar_rect;
	
	
	void Awake() {
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
		texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
		
		// The bar rect is sized from the bar texture right after loading, so Awake must run before
		// any drawing.
		timebar_rect = new Rect(
			Utils.getX(525),
			Utils.getY(25),
			Utils.getX(texture_gameplay_timebar.width),
			Utils.getX(texture_gameplay_timebar.height));
		
	}

	// Use this for initialization
	void Start () {
	
		timetext = GameObject.Find("DisplayTime");
	
 
	}
	
	public void ResetTime() {
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
		
	}
	
	void OnGUI () {
		
		// Depth 2 keeps this GUI behind GamePlayScript's GUI at depth 1.
		GUI.depth = 2;

		if(Toggle() && !GamePlayScript.isGameOver)
		{
		}
		
	}
	
	void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		// The height grows by offsetY percent of the texture height; for example, 50 on a 40-pixel
		// texture gives 60.
		offsetX = texture_.width * (offsetX / 100);
		offsetY = texture_.height * (offsetY / 100);
		
		GUI.DrawTexture(new Rect(
			Utils.getX(x),
			Utils.getY(y),
			Utils.getX(texture_.width),
			Utils.getY(texture_.height + offsetY)), texture_);
	}
	
	void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		offsetX = Utils.getX(texture_.width) * (offsetX / 100);
		offsetY = Utils.getY(texture_.height) * (offsetY / 100);
		
		if(!isPaused  && !GamePlayScript.isGameOver && isStarted) {
			// offsetx is texture width per second of duration. A 200-pixel texture over 120
			// seconds gives about 1.67, so after 60 unpaused seconds getX(1.67) × 60 is subtracted
			// from the full width.
			timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - Utils.getX(this.offsetx)*(float) (Time.timeSinceLevelLoad - start - paused_seconds);
		}
		
		GUI.DrawTexture(timebar_rect, texture_);
	}
	
	
	
	public void reset() {
		ResetTime();

		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void StartTime() {
		reset();
		
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	/// <summary>
	/// Pause records when it began and Resume adds that span; pausing at 10 s and resuming at 14 s
	/// adds 4 seconds to paused_seconds, so elapsed time skips the pause.
	/// </summary>
	public void Pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void Resume() {
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration (float t) {
		timeDelay = t;
		offsetx = texture_gameplay_timebar.width / timeDelay;
		
	}
	
	/// <summary>
	/// Moving start later shortens elapsed time, and if start passes the current time the whole
	/// clock resets. Decrement moves start earlier to lengthen elapsed time, and resets if start
	/// drops below zero.
	/// </summary>
	public void Increment(float t) {
		start += t;
		if(start > Time.timeSinceLevelLoad) {
			reset();
		}
	}
	
	public void Decrement(float t) {
		start -= t;
		
		if(start < 0) {
			reset();
		}
		
	}

	public int GetElapsedTime ()
	{
		// While paused it returns the last computed value, so the reading stays frozen.
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;	
		}
		
			return (int)seconds;
	}
	
	// return true when delay reach
	public bool Toggle () {
		
		// Elapsed time is truncated to whole seconds, and the method returns true once per
		// timeDelay. With 120 it fires at 120 and records startTime 120, so the next true comes at
		// 240.
		if(!isPaused) {
			seconds = (int)(Time.timeSinceLevelLoad - start - paused_seconds);
			if(seconds - startTime >= timeDelay) {
				startTime = seconds;
				return true;
			} else {
				return false;
			}
		}
		
		return false;
	}
}
