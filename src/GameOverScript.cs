/*
 * Shows the end-of-level screen using values a finished level stored in PlayerPrefs: the elapsed
 * time text, the level cash, and a mode that picks which result panel, buttons and sound appear.
 * Each frame a ray from the mouse position finds the clicked button collider, and the stored
 * "NextLevel" scene index decides where Retry and Next lead.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	private int LevelcompleteMode;
	public GameObject Crashed;
	public GameObject Timeup;
	public GameObject complete;
	public GameObject Restart;
	public GameObject Mainmenu;
	public GameObject Next;
	public AudioClip Success;
	public AudioClip Failed;
	public AudioClip click;
	public GameObject Earnings;
	public GameObject time;
	RaycastHit hit;
	
	bool LevelCompleted;
	
	// Use this for initialization
	void Start () {
		time.GetComponent<TextMesh>().text = PlayerPrefs.GetString ("time");
		Earnings.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("cashlevel").ToString ();
	
		LevelcompleteMode = PlayerPrefs.GetInt ("LevelcompleteMode");
		LevelCompletionMode (LevelcompleteMode);

	}
	
	// Update is called once per frame
	void Update () {
	
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	      if (Physics.Raycast(ray,out hit)) {
	      	// Retry reloads the scene index saved as "NextLevel", which the play scene sets to its
	      	// own index, so the same level is replayed; Next adds one to that index.
	      	if(Input.GetMouseButtonDown(0)&& hit.collider.gameObject == Restart ){//For retry
					Application.LoadLevel(PlayerPrefs.GetInt("NextLevel"));
	
			}
			if(Input.GetMouseButtonDown(0)&& hit.collider.gameObject == Mainmenu ){//For goto main menu
				audio.PlayOneShot(click);
				Application.LoadLevel(0);
			}
			if(Input.GetMouseButtonDown(0)&& hit.collider.gameObject == Next){//For goto next level
					audio.PlayOneShot(click);
					Application.LoadLevel(PlayerPrefs.GetInt("NextLevel")+1);
	
			}

			}
		}

		public void LevelCompletionMode(int i)
		{
			// Mode 1 shows the success panel, 2 the crash panel and 3 the time-up panel; any other
			// value activates nothing and plays no sound.
			switch (i) {
			case 1:
				//For SUCCESS
				complete.SetActive(true);
				Restart.SetActive(true);
				Mainmenu.SetActive(true);

				// Next appears only while the stored scene index is below 23.
				if( PlayerPrefs.GetInt("NextLevel") < 23){
				Next.SetActive (true);

				}
				audio.PlayOneShot(Success);
				break;	
			case 2:
				//FOR CRASHED CASE
				Crashed.SetActive (true);
				Restart.SetActive(true);
				Mainmenu.SetActive(true);
				audio.PlayOneShot(Failed);
				break;
			case 3:
				//FOR TIMEUP CASE
				Timeup.SetActive (true);
				Restart.SetActive(true);
				Mainmenu.SetActive(true);
				audio.PlayOneShot(Failed);
				break;

			}

		}
	}
