/*
 * Flashes a HUD image between two loaded textures for a set number of rounds. Animate spawns a
 * Timer with a 0.2-second step, Update swaps the texture on each tick, and OnGUI draws the current
 * texture while the component is active.
 */
using UnityEngine;

public class SpritesheetAnimation : MonoBehaviour {

	private Texture2D texture1, texture2;
	private Texture2D mainTexture;
	
	private Timer time;
	private GameObject timeGameObject;
	
	private int index;
	private int totalAnimationRounds;
	private int currentAnimationRound;
	
	private bool start = false;
	
	private bool isActive = true;
	// Use this for initialization
	void Start () {
		texture1 =(Texture2D) Resources.Load ("GamePlay/life box", typeof(Texture2D));
		texture2=(Texture2D)Resources.Load ("GamePlay/life box2", typeof(Texture2D));
		mainTexture = texture1;
		start = false;
	}
	
	public void SetActive(bool isActive_){
		isActive = isActive_;
	}
	
	public bool IsActive(){
			return isActive;
	}
	
	/// <summary>
	/// A repeat call destroys the earlier timer object first. With animation_round 2, ticks 1 and 3
	/// show texture2, and tick 5 pushes the round to 3, which exceeds 2 and restores texture1.
	/// </summary>
	public void Animate(int animation_round, GameObject prefab_timer){
		totalAnimationRounds = animation_round;
		if(timeGameObject) Destroy(timeGameObject);
		timeGameObject = (GameObject) Instantiate(prefab_timer,Vector3.zero, Quaternion.identity);
		time = (Timer)timeGameObject.GetComponent("Timer");
		time.SetTimeDuration(0.2f);
		index=0;
		currentAnimationRound = 0;
		start = true;
	}
	
	// Update is called once per frame
	void Update () {
		 
		// After the timer object is destroyed, Unity's null comparison makes time equal null, so
		// flipping stops.
		if(time != null && isActive && time.Toggle () ){
			
					
			if(index==0){
				index = 1;
				mainTexture = texture2;
				currentAnimationRound++;
			}else{
				index=0;
				mainTexture = texture1;
				
			}
			
			if(currentAnimationRound > totalAnimationRounds){
				start = false;
				
				mainTexture = texture1;
				Destroy (timeGameObject);
			}
			
		}
	}
	 
	void OnGUI(){
		if(isActive){
			GUI.depth = 2;
			GUI.DrawTexture (new Rect(getX (580),getY (55),getX (101),getY (37)),mainTexture);
		
		}
	}
	
	float getX(float valX){
		// Scales an x from an 800-wide layout; the *100/100 cancels, so getX(400) on a 1280-wide
		// screen is 640.
		return  (((valX/800.0f) * 100.0f)/100.0f) * Screen.width;
	}
	
	//  Find the Y value that is proportional to the width/height of the screen from the value of 800x480
	float getY(float valY){
		return  (((valY/480.0f) * 100.0f)/100.0f) * Screen.height;
	}
}
