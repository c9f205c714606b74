/*
 * While isShown is true, OnGUI draws the no-coins texture centred on the screen with Later and
 * Morecoins image buttons on one row, each click raising its event; the owner sets isShown
 * directly and Hide clears it.
 */
using UnityEngine;

// Tells the player there are no coins.
public class NoCoinsDialog {
	public delegate void OnClickEvent();
	public event OnClickEvent NoCoins_Button_Later_OnClick;
	public event OnClickEvent NoCoins_Button_Morecoins_OnClick;
	GUISkin button_later;
	GUISkin button_morecoins;
	Texture2D dialog;
	Rect rect;
	public bool isShown;

	public NoCoinsDialog () {
		dialog = (Texture2D) Resources.Load("Dialogs/Dialog_NoCoins",typeof(Texture2D));
		button_later = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Later",typeof(GUISkin));
		button_morecoins = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Morecoins",typeof(GUISkin));
		// Computed once here: with a scaled height of 200 on a 480-high screen the top edge is 240
		// - 100 = 140.
		rect = new Rect(Screen.width/2 - (Utils.getX(dialog.width)/2),Screen.height/2 - (Utils.getY(dialog.height)/2),Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public void Hide() {
		isShown = false;
	}

	public void OnGUI() {
		GUI.depth = 1;
		if(isShown) {
			GUI.DrawTexture(rect,dialog);
			GUI.skin = button_later;
			// GUI.skin is switched before each button so that button draws with its own image.
			if(GUI.Button(new Rect(Utils.getX(220),Utils.getY(280),Utils.getX(button_later.button.active.background.width),Utils.getY(button_later.button.active.background.height)),string.Empty)) {
				NoCoins_Button_Later_OnClick();
			}
			GUI.skin = button_morecoins;
			if(GUI.Button(new Rect(Utils.getX(440),Utils.getY(280),Utils.getX(button_morecoins.button.active.background.width),Utils.getY(button_morecoins.button.active.background.height)),string.Empty)) {
				NoCoins_Button_Morecoins_OnClick();
			}
		}
	}
}
