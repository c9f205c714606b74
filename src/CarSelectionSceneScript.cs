/*
 * Runs the car selection screen: one model from cars is active at a time, Prev and Next buttons
 * move between them, and animated bars show the shown car's steering and engine ratings. Start
 * fills the static price and stat tables and reads the player's cash and coins from PlayerPrefs.
 * OnGUI draws everything and handles clicks. When the shown car is locked, Play opens the unlock
 * dialog, whose callbacks spend cash and record the unlock under "car" plus the one-based car
 * number. Playing an unlocked car writes its stats to PlayerPrefs and then loads the next scene.
 * checkCarUnlock reads the same tables, so it works only after Start has filled them.
 */
using UnityEngine;

public class CarSelectionSceneScript : MonoBehaviour {

	public GUISkin skin_button_buycash;
	public GUISkin skin_button_buycoins;
	public GUISkin skin_button_next;
	public GUISkin skin_button_prev;
	public GUISkin skin_button_back;
	public GUISkin skin_button_play;
	
	public GUISkin skin_tapToUnlock;
	
	public Texture2D box_coins;
	public Texture2D box_cash;
	public Texture2D box_specs;
	
	public Texture2D bar_steering;
	public Texture2D bar_engine;
	
	public Texture2D bar_steering_back;
	public Texture2D bar_engine_back;

	public Texture2D texture_lockedStrip;
	public Texture2D texture_lock;
	public Texture2D texture_carselect;
	public Texture2D texture_background;
	
	public GameObject[] cars;
	
	/// <summary>
	/// Static so that the static checkCarUnlock can read them; each table is indexed by car
	/// position 0 to 2 and is created only in Start.
	/// </summary>
	public static int[] cashValues;
	public static int[] coinValues;
	public static int[] carScoreValues;
	public static int[] carSteerValues;
	public static int[] carEngineValues;
	
	/// <summary>
	/// steerValues and engineValues are the handling values saved for gameplay, while
	/// carSteerValues and carEngineValues are the percentages that set the bar lengths on this
	/// screen.
	/// </summary>
	public static int[] steerValues;
	public static int[] engineValues;
	
	/// <summary>
	/// Holds 0 or 1 because it is written with PlayerPrefs.SetInt.
	/// </summary>
	public static int[] isFourWheelDrive;
	
	public GameObject loading4;
	int currentIndex;
	int previousIndex;
	
	/// <summary>
	/// Bar widths, in scaled pixels, captured at the last Prev or Next click; they are the start
	/// points of the bar animation.
	/// </summary>
	float oldSteerValue, oldEngineValue;
	
	int totalCoins;
	int totalCash;
	
	int dialogIndex = 0;
	bool isCurrentCarLocked;
	/// <summary>
	/// Assigned to GUI.enabled on each pass; it is false while the unlock dialog is open, so the
	/// screen's own buttons stop responding.
	/// </summary>
	bool enableGUI;
	
	NoCoinsDialog noCoinsDialog;
	NotEnoughCashDialog notEnoughCashDialog;
	NotEnoughCoinsDialog notEnoughCoinsDialog;
	UnlockCarDialog unlockCarDialog;
	
	Timer time;
	
	public GameObject texture_loading;
	public GameObject texture_loading2;
	
	public AudioClip sound_touch;
	public AudioClip sound_carselect;
	
	/// <summary>
	/// Latches after the first deferred level load, so later OnGUI passes don't call
	/// Application.LoadLevel again.
	/// </summary>
	private bool hasNewLevelLoaded = false;
	
	
	/// <summary>
	/// Finds the most expensive locked car the given cash can buy, checking index 2 and then 1 but
	/// never 0. It returns the name "taxi" plus the one-based number, or an empty string when no
	/// car qualifies. The result keys are cleared first, so a miss leaves no stale entry. Example:
	/// cash 5000 fails the 6000 price at index 2 and passes 4000 at index 1, so if car2 is still
	/// locked it returns "taxi2".
	/// </summary>
	public static string checkCarUnlock(int cash,int coins)
	{
		string car = string.Empty;
		PlayerPrefs.SetString("checkCarUnlock_Name",string.Empty);
		PlayerPrefs.SetInt("checkCarUnlock_Cash",0);
		PlayerPrefs.SetString("checkCarUnlock_Coins",string.Empty);
		for(var i=2;i>0;i--)
		{
			if(cash >= cashValues[i] && PlayerPrefs.GetInt("car"+(i+1))<1)
			{
				car = "taxi"+(i+1);
				PlayerPrefs.SetString("checkCarUnlock_Name",car);
				PlayerPrefs.SetInt("checkCarUnlock_Cash",cashValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_Coins",coinValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_car",i+1);
				PlayerPrefs.SetString("checkCarUnlock_selected_car",car);
				PlayerPrefs.SetInt("checkCarUnlock_steer",steerValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_engine",engineValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_carscore",carScoreValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_fourwheeldrive",isFourWheelDrive[i]);
				PlayerPrefs.Save();
				break;
			}
		}
		PlayerPrefs.Save();
		return car;
	}
	
	// Use this for initialization
	void Start () {
		InitializeDialogs();
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		oldSteerValue = oldEngineValue = 0;
		
		// The first car is always unlocked, so the starting car can be played without buying it.
		PlayerPrefs.SetInt("car1",1);
		PlayerPrefs.Save();
		
		isCurrentCarLocked = false;
		
		// Drives the bar animation: its elapsed seconds are the Lerp factor in OnGUI.
		time = (Timer)(GameObject.Find("Timer").GetComponent("Timer"));
		time.Start();
		
		// Only cars[0] stays active, which matches currentIndex = 0.
		for(int i=0;i<cars.Length;i++)
		{
			cars[i].SetActive(false);
		}
		cars[0].SetActive(true);
		
		currentIndex = previousIndex = 0;
		
		// Every table holds three entries, so cars must not hold more than three models, or OnGUI
		// would index past the tables.
		int carCount = 3;
        cashValues = new int[carCount];
        coinValues = new int[carCount];
        carScoreValues = new int[carCount];
        steerValues = new int[carCount];
        engineValues = new int[carCount];

        carSteerValues = new int[carCount];
        carEngineValues = new int[carCount];

        totalCash = PlayerPrefs.GetInt("cashlevel");
        totalCoins = PlayerPrefs.GetInt("coins");

        cashValues[0] = 0;
        cashValues[1] = 4000;
        cashValues[2] = 6000;

        // coinValues[1] and [2] keep the default 0, so an unlock costs no coins.
        coinValues[0] = 0;

        steerValues[0] = 20;
        steerValues[1] = 23;
        steerValues[2] = 28;

        engineValues[0] = 40;
        engineValues[1] = 45;
        engineValues[2] = 48;

        carScoreValues[0] = 300;
        carScoreValues[1] = 600;
        carScoreValues[2] = 900;

        carSteerValues[0] = 10;
        carSteerValues[1] = 25;
        carSteerValues[2] = 55;

        carEngineValues[0] = 10;
        carEngineValues[1] = 15;
        carEngineValues[2] = 60;

        isFourWheelDrive = new int[] { 0, 0, 1 };
		
		skin_button_play.label.fontSize = (int)(Utils.getY(22));
		skin_button_play.label.fontStyle = FontStyle.Normal;
		enableGUI = true;
		
		// Must start inactive, because OnGUI treats this object becoming active as the signal to
		// load the gameplay level.
		texture_loading2.SetActive(false);
	}
	
	void InitializeDialogs()
	{
		noCoinsDialog = new NoCoinsDialog();
		noCoinsDialog.NoCoins_Button_Later_OnClick += new NoCoinsDialog.OnClickEvent(NoCoins_Button_Later_OnClick);
		noCoinsDialog.NoCoins_Button_Morecoins_OnClick += new NoCoinsDialog.OnClickEvent(NoCoins_Button_Morecoins_OnClick);
		
		notEnoughCoinsDialog = new NotEnoughCoinsDialog();
		
		unlockCarDialog = new UnlockCarDialog();
		unlockCarDialog.UnlockCar_Yes_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_Yes_OnClick);
		unlockCarDialog.UnlockCar_No_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_No_OnClick);
	}
	
	/// <summary>
	/// Shows the loading image and leaves for scene 3.
	/// </summary>
	void NoCoins_Button_Morecoins_OnClick()
	{
		Play_ButtonClickSound();
		enableGUI = true;
				
		texture_loading.SetActive(true);
		
		Application.LoadLevel(3);
	}
	void NoCoins_Button_Later_OnClick()
	{
		Play_ButtonClickSound();
		noCoinsDialog.Hide();
		enableGUI = true;
	}
	
	/// <summary>
	/// Buys the shown car when cash covers its price: it marks the car unlocked, deducts the price
	/// and saves the cash clamped at zero. Example: 5000 cash buying car 2 at 4000 stores 1000. If
	/// cash is short, the dialog just closes and the car stays locked.
	/// </summary>
	void UnlockCar_Yes_OnClick()
	{
		Play_ButtonClickSound();
		
		if(totalCash >= cashValues[currentIndex])
		{
			PlayerPrefs.SetInt("car"+(currentIndex+1),1);
			isCurrentCarLocked = false;
			unlockCarDialog.Hide();
			
			enableGUI = true;
			totalCash -= cashValues[currentIndex];
			totalCoins -= coinValues[currentIndex];
			
			PlayerPrefs.SetInt("cashlevel",totalCash<0?0:totalCash);
			PlayerPrefs.Save();
		}else{
			unlockCarDialog.Hide();
			enableGUI = true;
		}
	}
	void UnlockCar_No_OnClick()
	{
		Play_ButtonClickSound();
		unlockCarDialog.Hide();
		enableGUI = true;
	}

	// Update is called once per frame
	void Update () {
        // Escape, which is also the Android back key, returns to scene 1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			texture_loading.SetActive (true);
            Application.LoadLevel(1);
        }
	}
	
	void OnGUI(){
	
		// Deferred load: after Play sets texture_loading2 active, the next pass loads level 20 in
		// free mode or the saved level otherwise. This happens once, and the rest of the GUI is no
		// longer drawn.
		if((texture_loading2.activeSelf) && !hasNewLevelLoaded)
		{
			hasNewLevelLoaded = true;
			if(PlayerPrefs.GetString("Mode") == "free")
			{
				Application.LoadLevel(20);
			}else{
				Application.LoadLevel(PlayerPrefs.GetInt("level"));
			}
		}else if(!texture_loading2.activeSelf)
		{
		GUI.enabled = enableGUI;
		
		// The bar width eases from the old width to the new car's percentage of the scaled texture
		// width. Mathf.Lerp clamps its factor to 0..1, so the motion ends after one elapsed
		// second. Example: a carSteerValues entry of 25 gives a quarter of the texture width.
		GUI.DrawTexture(new Rect(Utils.getX(175),Utils.getY(105),Mathf.Lerp(oldSteerValue,(carSteerValues[currentIndex]*Utils.getX(bar_steering.width))/100,time.GetElapsedSeconds()),Utils.getY(bar_steering.height)),bar_steering);
		GUI.DrawTexture(new Rect(Utils.getX(570),Utils.getY(107),Mathf.Lerp(oldEngineValue,(carEngineValues[currentIndex]*Utils.getX(bar_engine.width))/100,time.GetElapsedSeconds()),Utils.getY(bar_engine.height)),bar_engine);

		if(isCurrentCarLocked)
		{
			GUI.DrawTexture(new Rect(Utils.getX(370),Utils.getY(250),Utils.getX(texture_lock.width),Utils.getY(texture_lock.height)),texture_lock);
			GUI.skin = skin_tapToUnlock;
		}
		
		// Next is hidden on the last car and Prev on the first, which keeps currentIndex within
		// cars.
		if(currentIndex != cars.Length - 1)
		{
		GUI.skin = skin_button_next;
		if(GUI.Button(new Rect(Utils.getX(680),Utils.getY(250),Utils.getX(skin_button_next.button.normal.background.width),Utils.getY(skin_button_next.button.normal.background.height)),string.Empty))
		{
			Play_ButtonClickSound();
			// The bar widths of the car being left are stored before the index changes, so the new
			// bars grow or shrink from them.
			time.reset();
			oldSteerValue = (carSteerValues[currentIndex]*Utils.getX(bar_steering.width))/100;
			oldEngineValue = (carEngineValues[currentIndex]*Utils.getX(bar_engine.width))/100;
			previousIndex = currentIndex;
			currentIndex++;
			cars[currentIndex].SetActive(true);
			cars[previousIndex].SetActive(false);
			isCurrentCarLocked = false;
			
			// A car counts as locked while its "car" plus number key is missing or 0.
			if(PlayerPrefs.GetInt("car"+(currentIndex+1),0) == 0)
			{
				isCurrentCarLocked = true;
			}
			}
		}
		
		if(currentIndex != 0)
		{
		GUI.skin = skin_button_prev;
		if(GUI.Button(new Rect(Utils.getX(5),Utils.getY(250),Utils.getX(skin_button_prev.button.normal.background.width),Utils.getY(skin_button_prev.button.normal.background.height)),string.Empty))
		{
			Play_ButtonClickSound();
			time.reset();
			oldSteerValue = (carSteerValues[currentIndex]*Utils.getX(bar_steering.width))/100;
			oldEngineValue = (carEngineValues[currentIndex]*Utils.getX(bar_engine.width))/100;
			previousIndex = currentIndex;
		
			currentIndex--;
			cars[currentIndex].SetActive(true);
			cars[previousIndex].SetActive(false);
			isCurrentCarLocked = false;
			
			if(PlayerPrefs.GetInt("car"+(currentIndex+1),0) == 0)
			{
				isCurrentCarLocked = true;
			}
			}
		}
		
		GUI.skin = skin_button_back;
		if(GUI.Button(new Rect(Utils.getX(50),Screen.height-Utils.getY(90),Utils.getX(skin_button_back.button.normal.background.width),Utils.getY(skin_button_back.button.normal.background.height)),string.Empty))
		{
			Play_ButtonClickSound();
			Application.LoadLevel(1);
		}
		
		GUI.skin = skin_button_play;
		if(GUI.Button(new Rect(Screen.width - Utils.getX(160),Screen.height-Utils.getY(90),Utils.getX(skin_button_play.button.normal.background.width),Utils.getY(skin_button_play.button.normal.background.height)),string.Empty))
		{
			Play_ButtonClickSound();
			
			// A locked car opens the unlock dialog instead of starting the game; the scene GUI
			// stays disabled until a dialog button enables it again.
			if(isCurrentCarLocked)
			{
				enableGUI = false;
				unlockCarDialog.Show();
			}else{
				// Gameplay reads the chosen car's name and stats from these keys.
				PlayerPrefs.SetString("selected_car",cars[currentIndex].name);
				PlayerPrefs.SetInt("steer",steerValues[currentIndex]);
				PlayerPrefs.SetInt("engine",engineValues[currentIndex]);
				PlayerPrefs.SetInt("carscore",carScoreValues[currentIndex]);
				PlayerPrefs.SetInt("fourwheeldrive",isFourWheelDrive[currentIndex]);
				PlayerPrefs.Save();
								
				// From level 9 on, loading is deferred to the next OnGUI pass through
				// texture_loading2; below that, the saved level loads at once.
				if(PlayerPrefs.GetInt("level") >= 9)
				{
					if(PlayerPrefs.GetInt("level") > 13)
					{
						
					}
					
				
					texture_loading2.SetActive(true);
					
				
				}else{
					texture_loading2.SetActive(true);
					Application.LoadLevel(PlayerPrefs.GetInt("level"));
				}
			}
		}
		
		
		GUI.skin = skin_button_play;
		skin_button_play.label.fontSize = (int)(Utils.getX(18));
			// Shows the stored cash rather than totalCash, so it reflects the value last saved.
			GUI.Label(new Rect(Screen.width - Utils.getX(125),Utils.getY(132),Utils.getX(200),Utils.getY(150)),"$"+PlayerPrefs.GetInt("cashlevel"));
		
		
		// Price of the car on screen, from cashValues.
		GUI.Label(new Rect(Utils.getX(218),Utils.getY(132),Utils.getX(200),Utils.getY(150))," $ "+cashValues[currentIndex]);
		
		
		
		// At most one dialog is drawn per pass. The coin and unlock dialogs set GUI.enabled back
		// to true, because enableGUI is false while they are open and their buttons would
		// otherwise be disabled.
		if(noCoinsDialog.isShown)
		{	
			noCoinsDialog.OnGUI();
		}else if(notEnoughCoinsDialog.isShown)
		{
			GUI.enabled = true;
			notEnoughCoinsDialog.OnGUI();
		}else if(unlockCarDialog.isShown)
		{
			GUI.enabled = true;
			unlockCarDialog.OnGUI();
		}
		}
		
	}
	
	/// <summary>
	/// Plays sound_touch through this object's AudioSource.
	/// </summary>
	private void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
}
