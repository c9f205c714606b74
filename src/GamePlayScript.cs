/*
 * Runs one driving level. On Start it reads the level from the loaded scene index, keeps only the
 * car whose name matches the saved "selected_car", builds a countdown GameTimer, and wires the GUI
 * and dialog events to its handlers. The level label slides in and out with iTween, and the end of
 * that animation tells the car's CarController that the game has begun. Pause, resume and restart
 * drive the timer and send "Pause" to the car's components, while GameTimer reads the static
 * flags. Ending a level writes time, result mode, unlocked levels and cash to PlayerPrefs and
 * loads the "GameOver" scene.
 */
using UnityEngine;
using System.Collections;

public class GamePlayScript : MonoBehaviour {

	public GameGUI gameGUI;

	private int totalCars = 5;
	public GameObject Lifebar;
	private GameTimer gameTimer;

	private GameObject prefab_timer;
	private GameObject prefab_game_timer;
	private GUISkin skin_font;
	
	/// <summary>
	/// Static flags that other scripts read directly; for example, GameTimer checks isGameOver
	/// before drawing or shrinking its bar.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;
	/// <summary>
	/// Being static, life keeps its value when the scene reloads, and nothing in this class raises
	/// it again.
	/// </summary>
	public static int life = 3;
	
	private GameObject selectedCar;
	private SmoothFollow smoothFollowScript;
	private ArrayList cars_array;
	private int totalcash;
	private int totalcoins;
	private int highscore;
	private int level;
	private bool isGameStarted;
	private int cash;
	private GamePauseDialog pauseDialog;
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;

	private SpritesheetAnimation lifebar;
	

	private Texture2D bg_transparent;

	public GameObject loading;
	int count ;

	private GameObject pivot;

	public  GameObject LabelMoney; 

	private AudioClip sound_ignition ;

	private AudioClip sound_win ;
	private AudioClip sound_fail ;
	private AudioClip sound_star ;
	private AudioClip sound_touch ;
	private AudioClip sound_crash ;
	private AudioClip sound_coinMixer ;

	int formula;


	int[] Level_BestTime ;
	int[] Level_WorstTime ;
	int[] CoinDelay_Array;
	
	private Texture2D levelName;
	private GameObject coin;
	private CoinScript coinScript;
	private GameObject label;




	
	/// <summary>
	/// Runs at the end of Start once gameTimer exists, and clears flags that an earlier play of the
	/// scene may have left set, because statics survive scene loads.
	/// </summary>
	void ResetGame() {
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		totalcash = PlayerPrefs.GetInt("cash", 0);
		totalcoins = 0 ;
		gameTimer.Resume();
		isGameStarted = false;
	}
	
	void Start () {
		level = Application.loadedLevel;

		label = GameObject.Find ("Label");
		GUITexture label_image = (GUITexture)label.GetComponent(typeof(GUITexture));
		// Level names are indexed from the scene index minus 3, so scene 4 loads Names/l1.
		label_image.texture = (Texture2D)Resources.Load("Names/l" + (level - 3), typeof(Texture2D));
		// Level_WorstTime is read at the scene index minus 4, so scene 4 uses element 0; each of
		// the three tables holds 20 entries.
		Level_BestTime = new int[]{15, 18, 20,23, 18,18,  25,20,26 , 19,  34,  42, 30, 42, 42, 32,  23, 28,44,34} ;
		Level_WorstTime = new int[]{30, 30, 30, 120, 60,  30,  50,50,55 ,  35,  50,  50, 60, 120, 120, 120, 60,  60,120, 120} ;
		CoinDelay_Array = new int[]{10,10,10,10,10,  17,20,17,18,  15,23,21,20,21, 30,35  , 18,20,    27,27};

		levelName = (Texture2D )Resources.Load("Names/l" + (level-3),typeof(Texture2D));
		string selectedCarName = PlayerPrefs.GetString("selected_car");

		cash = PlayerPrefs.GetInt ("cashlevel");


		Screen.orientation = ScreenOrientation.LandscapeLeft;
		PlayerPrefs.SetFloat("gametime", 2000);
		
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1", typeof(AudioClip));
		
		sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
		
		sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
		
		sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
		
		sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
		
		sound_crash =  (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
		
		sound_coinMixer =  (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));
		// Every object tagged Cars except the one named by selected_car is deactivated, and the
		// match is then fetched by name. If no name matches, selectedCar stays null and the
		// SetActive call below throws.
		foreach (GameObject prefab in GameObject.FindGameObjectsWithTag("Cars")) {
			if(prefab.name == selectedCarName) {
				selectedCar = GameObject.Find(selectedCarName);
			
			}else{
				prefab.SetActive(false);

			
			}
		}
		selectedCar.SetActive (true);


		pivot = GameObject.FindGameObjectWithTag("pivotRotate");
		// The camera follow script tracks the pivotRotate-tagged object rather than the car
		// itself.
		smoothFollowScript = (SmoothFollow)transform.gameObject.GetComponent("SmoothFollow");
		smoothFollowScript.SetTarget(pivot.transform);
		// Added here so that the later audio.PlayOneShot calls have a source to play through.
		transform.gameObject.AddComponent(typeof(AudioSource));
		cars_array = new ArrayList();

		
		
		// This total is replaced when ResetGame reads "cash" at the end of Start.
		totalcash = PlayerPrefs.GetInt("score", 0);
		totalcoins = 0;
	
		
		PlayerPrefs.SetInt("car1", 1);

		
		// The timer objects are built at runtime as templates. CreateGameTimer clones the
		// GameTimer template while it is still active, and both templates are then deactivated so
		// only the clone runs.
		prefab_timer = new GameObject("Timer");
		prefab_timer.AddComponent("Timer");
		
		prefab_game_timer = new GameObject("GameTimer");
		prefab_game_timer.AddComponent("GameTimer");
		
		// The countdown lasts four times the level's worst time; for example, scene 4 gives 4 × 30
		// = 120 seconds.
		gameTimer = CreateGameTimer(4* Level_WorstTime [level - 4]);
		
		prefab_game_timer.SetActive(false);
		prefab_timer.SetActive(false);


	
		gameGUI = new GameGUI ();
		// The dialogs raise events that route to this class's handlers, and the pause and
		// game-over dialogs share the restart and main-menu handlers.
		gameGUI.MainMenu_Button_Pause_OnClick += new GameGUI.OnClickEvent (MainMenu_Button_Pause_OnClick);

	
		gameOverDialog = new GameOverDialog();
		gameOverDialog.Button_Restart_OnClick += new GameOverDialog.OnClickEvent(Button_Restart_OnClick);
		gameOverDialog.Button_MainMenu_OnClick += new GameOverDialog.OnClickEvent(Button_MainMenu_OnClick);
		gameOverDialog.Button_Next_OnClick += new GameOverDialog.OnClickEvent(Button_Next_OnClick);
		gameOverDialog.Audio_Star += new GameOverDialog.OnClickEvent(Audio_Star);

		
		pauseDialog = new GamePauseDialog();
		pauseDialog.Button_Restart_OnClick += new GamePauseDialog.OnClickEvent(Button_Restart_OnClick);
		pauseDialog.Button_Resume_OnClick += new GamePauseDialog.OnClickEvent(Button_Resume_OnClick);
		pauseDialog.Button_MainMenu_OnClick += new GamePauseDialog.OnClickEvent(Button_MainMenu_OnClick);
		
		exitDialog = new ConfirmationExitDialog();	
		exitDialog.Exit_Button_Yes_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_Yes_OnClick);
		exitDialog.Exit_Button_No_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_No_OnClick);

		
		restartDialog = new ConfirmationRestartDialog();	
		restartDialog.Restart_Button_Yes_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_Yes_OnClick);
		restartDialog.Restart_Button_No_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_No_OnClick);
		
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
		skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		
		transform.tag = "GamePlay";
		
		ResetGame();


		// Slides the level label to a quarter of the screen width; when the move ends, iTween
		// calls OnLabelShown by name on this object.
		iTween.MoveTo (label, iTween.Hash ("x", Utils.getX (0.25f), "easetype", "easeInOutBack", "loopType", "none", "oncomplete", "OnLabelShown", "oncompletetarget", transform.gameObject));
		
		skin_font.label.fontSize = (int)Utils.getY(20);

		// Rescales the loading object's x for the screen aspect relative to an 800×480 layout. At
		// 800×480 the factor is 480/800 × 800/480 = 1, and at 1920×1080 it is 0.6 × 1.78 ≈ 1.07.
		float x = loading.transform .localPosition.x*480/800 * Screen.width / Screen.height ;
		loading.transform.localPosition = new Vector3 (x, loading.transform.localPosition.y, loading.transform.localPosition.z);
		}

	public void OnLabelShown(){
		// After a 2 second delay the label moves on to the full-width position, and the end of
		// that move calls OnLabelHidden.
		iTween.MoveTo (label, iTween.Hash ("x", Utils.getX (1f), "easetype", "easeInOutBack", "delay", 2f, "oncomplete", "OnLabelHidden", "oncompletetarget", transform.gameObject));

              
		audio.PlayOneShot(sound_ignition);
		
	}

	void OnLabelHidden(){
		
		// The car controller gets the start signal only here, and isGameStarted then allows the
		// pause button to work.
		selectedCar.GetComponent("CarController").SendMessage("isGameStarted", true);
		isGameStarted = true;
		
		
	}
	
	/// <summary>
	/// Keeps the latest coin count reported, replacing the old value rather than adding to it.
	/// </summary>
	void Coin_Tick(int coins) {
		totalcoins = coins;
	}

	void Audio_Star() {
		audio.PlayOneShot(sound_star);
	}
	
	/// <summary>
	/// Counts down the shared life total only for scene indices 4 through 23 and returns true once
	/// it reaches zero. For example, with life 1 it becomes 0, the Lifebar text shows 0 and the
	/// method returns true; outside that range nothing changes and it returns false.
	/// </summary>
	bool DecreaseLife() {
		if (level > 3 && level <= 23) {
			if (life > 0) {
				life--;
			Lifebar.GetComponent<TextMesh>().text = life.ToString();
			}
			if (life <= 0)  {

				return true;
			}
		}
		return false;
	}
	

	void button_k(){

		PlayerPrefs.SetInt ("help", 1);
		
		ResumeGame();
		gameTimer.StartTime();
		
	}

	void Button_Next_OnClick() {
		Play_ButtonClickSound();
		gameOverDialog.Hide ();
		Application.LoadLevel (Application.loadedLevel+1);

	}

	/// <summary>
	/// Pauses the timer and unpauses the car before reloading the same scene. Time.timeScale is
	/// global and survives a scene load, so it is set back to 1 first.
	/// </summary>
	void Button_Restart_OnClick() {
		Play_ButtonClickSound();
		gameOverDialog.Hide();
		gameTimer.Pause();
		StopGameObjects(false);
		Time.timeScale = 1;
		
		Application.LoadLevel(Application.loadedLevel);

	}

	void Restart_Button_Yes_OnClick() {
		loading.SetActive (true);
		
		Time.timeScale = 1;
		Play_ButtonClickSound();
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Backing out of the confirmation returns to the pause dialog.
	/// </summary>
	void Restart_Button_No_OnClick() {
		Play_ButtonClickSound();
		restartDialog.Hide();
		pauseDialog.Show();
	}
	
	/// <summary>
	/// After the level has ended this goes straight to scene 0; during play it only swaps the pause
	/// dialog for the exit confirmation.
	/// </summary>
	void Button_MainMenu_OnClick() {
		Play_ButtonClickSound();
		
		if(isGameOver) {
			loading.SetActive (true);
			
			Time.timeScale = 1;
			
			// The rateus counter grows with each trip to the menu unless it has been set to -1,
			// which stops it.
			if(PlayerPrefs.GetInt("rateus", 0) != -1) {
				PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
			}




			PlayerPrefs.SetInt ("ad_flag", 2);

			
			PlayerPrefs.Save();
			
			Application.LoadLevel(0);
			
		} else {
			exitDialog.Show();
			pauseDialog.Hide();
		}
	}

	void Button_Resume_OnClick() {
		Play_ButtonClickSound();
		pauseDialog.Hide();
		isGamePaused = false;
		Time.timeScale = 1;
		ResumeGame();
	}

	/// <summary>
	/// Ignored until OnLabelHidden sets isGameStarted, so the intro animation cannot be paused.
	/// </summary>
	void MainMenu_Button_Pause_OnClick() 
	{
		
		if(isGameStarted) {
			Play_ButtonClickSound();
			pauseDialog.Show();
			StartCoroutine (AdsTest.displayunityads());
			
			isGamePaused = true;
			PauseGame();
		}
	}
	
	
	void Exit_Button_Yes_OnClick() {
		
		Time.timeScale = 1;
		Play_ButtonClickSound();
		
		if(PlayerPrefs.GetInt("rateus", 0) != -1) {
			PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
		}
		PlayerPrefs.SetInt ("ad_flag", 2);
		
		
		PlayerPrefs.Save();
		
		Application.LoadLevel(0);
	}
	
	void Exit_Button_No_OnClick() {
		Play_ButtonClickSound();
		exitDialog.Hide();
		pauseDialog.Show();
	}
	
	/// <summary>
	/// Freezes the game timer and sends Pause(true) to the car; Time.timeScale is not changed here.
	/// </summary>
	void PauseGame() {
		gameTimer.Pause();
		StopGameObjects(true);
	}
	
	void ResumeGame() {
		gameTimer.Resume();
		StopGameObjects(false);
	}
	
	/// <summary>
	/// Delivered by SendMessage, so the selected car needs both a Rotation and a CarController
	/// component, each with a Pause method taking a bool.
	/// </summary>
	void StopGameObjects(bool stop) {
		selectedCar.GetComponent("Rotation").SendMessage("Pause", stop);
		selectedCar.GetComponent("CarController").SendMessage("Pause", stop);
	}
	
	void RateUs_Button_Sure_OnClick() {
		Play_ButtonClickSound();
	}
	
	void Button_Continue_OnClick() {
		Play_ButtonClickSound();
	}

	 /// <summary>
	 /// Takes 500 from the level cash only when the cash exceeds 500, so 1200 becomes 700 and is
	 /// saved, while 500 is left untouched. The money label plays the crash sound and pops to scale
	 /// 0.18, then disappear and inactive follow through iTween callbacks.
	 /// </summary>
	 public void DetectionMoney(){

		if( cash > 500){
		LabelMoney .SetActive (true);
		audio.PlayOneShot (sound_crash);

		iTween.ScaleTo(LabelMoney.gameObject,iTween.Hash("scale" ,new Vector3(0.18f,0.18f,0.18f),"time",0.5f,"oncomplete","disappear","oncompletetarget",transform.gameObject));


		cash = cash -500;
		
		PlayerPrefs.SetInt("cashlevel" , cash);
	}
}
	void disappear(){
		// Second step of the money label animation: it grows to 0.5 over half a second, and then
		// inactive hides it.
		iTween.ScaleTo(LabelMoney.gameObject,iTween.Hash("scale" ,new Vector3(0.5f,0.5f,0.5f),"time",0.5f,"oncomplete","inactive","oncompletetarget",transform.gameObject));

	}

	void inactive(){
		LabelMoney.SetActive (false);
				
				}

	/// <summary>
	/// Ends the level: val 1 is a completion, val 2 a time-up, and any other value only vibrates,
	/// requests the ad and saves. The elapsed time is stored as text and as minutes and seconds, so
	/// 135 seconds gives "135 sec", mm 2 and ss 15.
	/// </summary>
	public void SetGameOverWithCrash (int val) {
		int seconds = gameTimer.GetElapsedTime();
		
		PlayerPrefs.SetString ("time", seconds + " sec");
		PlayerPrefs.SetInt ("mm", seconds / 60);
		PlayerPrefs.SetInt ("ss", seconds % 60);
		
		Handheld.Vibrate ();

		if(Application.platform == RuntimePlatform.Android)
			AdmobAd.Instance().LoadInterstitialAd(false);
		

		
		if(val == 1){
			// NextLevel holds this scene's own index; the GameOver scene reloads it for Retry and
			// adds one to it for Next.
			PlayerPrefs.SetInt("NextLevel",Application.loadedLevel);
			
			StopGameObjects(true);
			
			PlayerPrefs.SetInt("LevelcompleteMode",1);
			PlayerPrefs.SetInt ("NextLevel", Application.loadedLevel);
			
			
			// The level number is the scene index minus 3, and finishing a level raises "levels"
			// to that number plus one unless it is already higher; for example, scene 6 makes
			// "levels" at least 4.
			if (PlayerPrefs.GetInt ("levels", 1) <= Application.loadedLevel - 3) {
				PlayerPrefs.SetInt ("levels", (Application.loadedLevel - 3) + 1);
			}
			CashCalculate ();
			
			PlayerPrefs.Save ();
			
			isGameOver = true;
			isCrashed = false;
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			
			PlayerPrefs.Save();
			
			
			Application.LoadLevel("GameOver");



		}else if(val == 2){

			
			
			// Mode 3 makes the GameOver scene show the time-up panel without a Next button.
			PlayerPrefs.SetInt("LevelcompleteMode",3);
			PlayerPrefs.SetInt ("NextLevel", Application.loadedLevel);
			PlayerPrefs.Save ();
			StopGameObjects(true);
			
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");


			Application.LoadLevel("GameOver");
		}
		PlayerPrefs.Save();

	}

	

	
	/// <summary>
	/// Adds the 500 reward to the saved level cash, treating 0 as empty: 0 becomes 500 and 700
	/// becomes 1200.
	/// </summary>
	void CashCalculate() {
		cash=PlayerPrefs.GetInt("cashlevel")==0?500:PlayerPrefs.GetInt("cashlevel") + 500;     
		PlayerPrefs.SetInt("cashlevel" , cash);
	
		PlayerPrefs.Save();
	}
	
	void Update() {
		if(gameOverDialog.isShown) {
			gameOverDialog.Update();
		}
		
		// Escape acts like the pause button, but not after the level has ended.
		if(!isGameOver && Input.GetKeyDown(KeyCode.Escape)) {
			MainMenu_Button_Pause_OnClick();
		}
	}

	/// <summary>
	/// Clones the template made in Start and sets its duration; because the template was
	/// deactivated, the clone also starts inactive.
	/// </summary>
	Timer CreateTimer(int delay_) {
		GameObject go = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		Timer t = (Timer)go.GetComponent("Timer");
		t.SetTimeDuration(delay_);
		return t;
	}
	
	GameTimer CreateGameTimer(int delay_) {
		GameObject go = (GameObject)Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity);
		GameTimer t = (GameTimer)go.GetComponent("GameTimer");
		t.SetTimeDuration(delay_);
		return t;
	}



	

	/// <summary>
	/// Draws the in-game GUI, then each shown dialog over a full-screen bg_transparent backdrop, in
	/// this order, so later dialogs cover earlier ones.
	/// </summary>
	void OnGUI() {

		gameGUI.OnGUI ();
		GUI.skin = skin_font;
		// Depth 1 draws this GUI in front of GameTimer's GUI at depth 2.
		GUI.depth = 1;
		
		if(gameOverDialog.isShown) {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			gameOverDialog.OnGUI();
		

		}
		
		if(pauseDialog.isShown) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			pauseDialog.OnGUI();
		}
		
		if(exitDialog.isShown) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			exitDialog.OnGUI();
		}
		
		if(restartDialog.isShown) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			restartDialog.OnGUI();
		}
		
		}


	
	void Play_ButtonClickSound() {
		audio.PlayOneShot(sound_touch);
		}
}
