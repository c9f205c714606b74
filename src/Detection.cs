/*
 * Times how long the car stays over the parking spot. Each frame, Update casts a ray 20 units down
 * along the object's local down axis and sets startDetection only while the hit collider is named
 * "Parking"; any other result refills the bar. OnGUI shrinks the bar while detection lasts, and
 * when the bar empties it sends SetGameOverWithCrash with 1 to the GamePlay object.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	
	public bool startDetection;
	
	public float start;
	
	Texture2D loading1;
	Texture2D loading2;
	
	Rect rect1;
	int layerMask = 8;

	// Use this for initialization
	void Start () {
		
	startDetection = false;
	
	start = Time.time;
	
	loading1 = (Texture2D)Resources.Load("GamePlay/loading1",typeof(Texture2D));
	loading2 = (Texture2D)Resources.Load("GamePlay/loading2",typeof(Texture2D));
	
	rect1 = new Rect(Screen.width/2 - Utils.getX(116)/2 , Utils.getY(100), Utils.getX(116),Utils.getY(20));
	}
	RaycastHit hit;
	// Update is called once per frame
	void Update () {
			
			if (!GamePlayScript.isCrashed && !GamePlayScript.isGameOver && !GamePlayScript.isGamePaused) {
						Vector3 up = transform.TransformDirection (Vector3.up);
			
						startDetection = false;
			
						if (Physics.Raycast (transform.position, -up, out hit, 20)) {
							Debug.Log (hit.collider.name);
				
							if (hit.collider.name == "Parking" && !GamePlayScript.isCrashed && !GamePlayScript.isGameOver) {
				
								Debug.DrawLine (transform.position, hit.point);
					
								startDetection = true;
							} else {
								startDetection = false;
					
								start = Time.time;
						
								rect1.width = Utils.getX (116);
							}
						} else if (hit.collider == null && !startDetection) {
							start = Time.time;
					
							rect1.width = Utils.getX (116);
					
							startDetection = false;
						} else {
							start = Time.time;
					
							rect1.width = Utils.getX (116);

							startDetection = false;
			
						}
			}
		}
	
	void OnGUI(){
		if(startDetection && !GamePlayScript.isCrashed && !GamePlayScript.isGameOver && !GamePlayScript.isGamePaused)
		{
			if(rect1.width > 0)
			{
				// Each OnGUI call removes getX(0.4) of the getX(116) width, so about 290 calls
				// empty the bar. The fill samples the matching left fraction of loading2; at half
				// width, for example, it shows the left half.
				rect1.width -= Utils.getX(0.4f);
			GUI.DrawTexture(new Rect(Screen.width/2 - Utils.getX(116)/2 , Utils.getY(100), Utils.getX(116),Utils.getY(20)),loading1);
			GUI.DrawTextureWithTexCoords(rect1,loading2,new Rect(0,0,rect1.width/Utils.getX(116),1));
			}else{
				startDetection = false;
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",1);
			}
		}
	}
}
