/*
 * Runs the in-app store screen. Start loads the saved coins and cash, builds a table from each SKU
 * to the coins it grants, and on Android subscribes to Billing events. OnGUI draws the purchase
 * buttons, which call Billing.purchaseProduct. The completion callback then either adds coins or
 * unlocks everything, and writes the result to PlayerPrefs. OnDisable removes the same handlers
 * that Start added.
 */
using UnityEngine;
using System.Collections;


public class StoreScript : MonoBehaviour {
	
	private bool enableGUI = true;
	private int totalCash;
	private int totalCoins;
	
	/// <summary>
	/// Holds the coin amount per SKU; -1 marks the unlock-everything purchase rather than a coin
	/// grant.
	/// </summary>
	private System.Collections.Hashtable table;
	private bool showUnlockAllButton;
	
	public Texture2D texture_background;
	
	public GUISkin skin_strip1;
	public GUISkin skin_strip2;
	public GUISkin skin_strip3;
	public GUISkin skin_strip4;
	
	public GUISkin skin_strip5;
	public GUISkin skin_strip6;
	public GUISkin skin_button_back;
	
	public AudioClip sound_touch;
	
	public GUISkin skin_button_unlock_all;
	
	void Start () {
		totalCash = PlayerPrefs.GetInt ("cashlevel");
		totalCoins = PlayerPrefs.GetInt ("coins");
		
		// Font sizes follow screen width: on an 800-wide screen strip6 is 27 px, and on a
		// 1600-wide screen it is 54 px.
		skin_strip6.label.fontSize = (int) getX (27);
		skin_strip5.label.fontSize = (int) getX (22);
		
		skin_strip1.label.fontSize = (int) getX (22);
		
		showUnlockAllButton = true;
			
		table = new System.Collections.Hashtable();
		table.Add("purchase1",500);
		table.Add("purchase2",1000);
		table.Add("purchase3",2000);
		table.Add("purchase4",3500);
		table.Add("unlock_all",-1);
		
		// The flag reads 1 only after UnlockAll has run, so the unlock-all button stays hidden on
		// later visits.
		if(PlayerPrefs.GetInt ("unlock_all",0) == 0){
			PlayerPrefs.SetInt ("unlock_all",0);
			showUnlockAllButton  = true;
		}else{
			showUnlockAllButton = false;
		}
		
		PlayerPrefs.Save ();
		
		string[] skus = new string[] {"purchase1", "purchase2", "purchase3","purchase4","unlock_all"};//SKU defined in the Google Play Developer Console
		

		// Handlers are only attached on Android, but OnDisable detaches them on every platform.
		// Removing a handler that was never added leaves the event unchanged.
		if(Application.platform == RuntimePlatform.Android) {
			Billing.billingSupportedEvent += billingSupportedEvent;
			Billing.billingNotSupportedEvent += billingNotSupportedEvent;
			Billing.queryInventoryFailedEvent += queryInventoryFailedEvent;
			Billing.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			Billing.purchaseFailedEvent += purchaseFailedEvent;
			Billing.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		}

	}
	
	void OnDisable() {
		Billing.billingSupportedEvent -= billingSupportedEvent;
		Billing.billingNotSupportedEvent -= billingNotSupportedEvent;
		Billing.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		Billing.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		Billing.purchaseFailedEvent -= purchaseFailedEvent;
		Billing.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

	}

	void billingSupportedEvent() {
	}
	
	void billingNotSupportedEvent( string error ) {
	}
	
	void queryInventoryFailedEvent( string error ) {
	}
	
	/// <summary>
	/// purchaseData is used directly as a table key, so it must be one of the five SKUs. The value
	/// is unboxed to int, and -1 selects UnlockAll instead of adding coins.
	/// </summary>
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ) {
		int amount = (int)table[purchaseData];
		if(amount == -1){
			UnlockAll ();
		}else{
			// With 200 saved coins, buying purchase2 stores 1200 and saves at once.
			totalCoins += amount;
			PlayerPrefs.SetInt ("coins",totalCoins);
			PlayerPrefs.Save ();
		}
	}
	
	void purchaseFailedEvent( string error ) {
		Debug.Log (error);
	}
	
	void consumePurchaseFailedEvent( string error ) {
	}
	
	/// <summary>
	/// Buttons sit in a 3-column grid of 237x111 reference cells spaced 240 across and 112 down,
	/// starting at (40,150). The fourth cell, second row middle, holds unlock-all only while it is
	/// still available. Labels scale only their position; their 200x100 size is in raw pixels.
	/// </summary>
	void OnGUI(){
		
		GUI.enabled = enableGUI;
		
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height) ,texture_background);
		
		
		
		
		
		int leftXoffset = 40;
		int topYoffset = 150;
		
		GUI.skin = skin_strip1;
		GUI.Label (new Rect (getX (660),getY (10),200,100),""+totalCoins);
		GUI.Label (new Rect (getX (660),getY (45),200,100),""+totalCash);
		
		// The button text is a single space so that the skin's background image carries the
		// visible content.
		if(GUI.Button (new Rect(getX (leftXoffset),getY (topYoffset),getX (237),getY (111)) ," ")){
			PurchaseProduct ("purchase1");
		}
		
		GUI.skin = skin_strip2;
		if(GUI.Button (new Rect(getX (leftXoffset+240),getY (topYoffset),getX (237),getY (111)) ," ")){
			PurchaseProduct ("purchase2");
		}
		
		GUI.skin = skin_strip3;
		if(GUI.Button (new Rect(getX (leftXoffset+480),getY (topYoffset),getX (237),getY (111)) ," ")){
			PurchaseProduct ("purchase3");
		}
		
		GUI.skin = skin_strip4;
		if(GUI.Button (new Rect(getX (leftXoffset),getY (topYoffset+112),getX (237),getY (111)) ," ")){
			PurchaseProduct ("purchase4");
		}
		
		
		GUI.skin = skin_strip6;
		GUI.Label (new Rect (getX (155),getY (160),200,100),""+500);
		
		GUI.Label (new Rect (getX (380),getY (160),200,100),""+1000);
		
		GUI.Label (new Rect (getX (625),getY (160),200,100),""+2000);
		GUI.Label (new Rect (getX (140),getY (275),200,100),""+3500);
		
		
		GUI.skin = skin_strip5;
		GUI.Label (new Rect (getX (170),getY (215),200,100), "$0.99");
		GUI.Label (new Rect (getX (405),getY (215),200,100), " $1.99");
		GUI.Label (new Rect (getX (645),getY (215),200,100), " $3.99");
		GUI.Label (new Rect (getX (170),getY (327),200,100), " $4.99");
		
		GUI.skin = skin_button_back;
		// The back button takes its size from the skin's background texture, scaled like any
		// reference coordinate, and anchors it from the bottom-right corner. It returns to scene
		// 0.
		if(GUI.Button ( new Rect(Screen.width-getX(180),Screen.height - getY (45) ,getX (skin_button_back.button.normal.background.width),getY ( skin_button_back.button.normal.background.height)),
					 " ")){
			play_buttonClickSound ();
			Application.LoadLevel (0);
		}
		
		if(showUnlockAllButton){
			GUI.skin = skin_strip6;
			if(GUI.Button (new Rect(getX (leftXoffset+240),getY (topYoffset+112),getX (237),getY (111)) ," ")){
				PurchaseProduct ("unlock_all");
			}
			GUI.skin = skin_strip5;
			GUI.Label (new Rect (getX (410),getY (327),200,100),"$4.99");
		}
		

	
	}
	
	void PurchaseProduct(string sku){
	
		play_buttonClickSound ();
		Billing.purchaseProduct (sku);
	}
	
	/// <summary>
	/// Sets levels to 20 and car1 through car4 to 1, marks unlock_all, hides the button for the
	/// rest of this screen, and saves.
	/// </summary>
	void UnlockAll(){
		PlayerPrefs.SetInt ("levels",20);
		for(int k=1; k<=4;k++){
			PlayerPrefs.SetInt ("car"+k,1);
		}
		PlayerPrefs.SetInt ("unlock_all",1);	
		showUnlockAllButton = false;
		PlayerPrefs.Save ();
	}
	
	void CheckObjectiveByKey(string key, int keyValue){
		// Writes the key without calling PlayerPrefs.Save.
		PlayerPrefs.SetInt (key, keyValue);
	}

	void play_buttonClickSound(){
		// Plays only when the sound preference is exactly 1; a missing key reads as 0, which means
		// silent.
		if(PlayerPrefs.GetInt ("sound") == 1){
			audio.PlayOneShot (sound_touch);
		}
		
	}
 	
	float getX (float valX){
		return (((valX/800.0f) * 100.0f)/100.0f) * Screen.width;
	}
	
	float getY (float valY){
		return (((valY/480.0f) * 100.0f)/100.0f) * Screen.height;
	}
	
	public bool isInternetConnected (){
		// Counts either carrier data or local network as connected; NotReachable is the only other
		// state.
		return (Application.internetReachability== NetworkReachability.ReachableViaCarrierDataNetwork  || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
	}
	
}
