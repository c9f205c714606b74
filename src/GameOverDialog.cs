/*
 * While isShown is true, OnGUI draws the dialog texture centred on the screen with Restart, Main
 * menu and Next image buttons in one row, and a click raises that button's event without hiding
 * the dialog. The owner sets isShown itself and calls Hide to clear it. Update raises Audio_Star
 * on its first call after construction or Hide and then not again, whether or not the dialog is
 * shown.
 */
using UnityEngine;

// Game over dialog: restart, main menu or next level.
public class GameOverDialog {
	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	public event OnClickEvent Audio_Star;
	GUISkin button_restart;
	GUISkin button_mainmenu;
	GUISkin button_next;
	Texture2D dialog;
	Rect rect;
	public bool isShown;
	bool starPlayed;

	public GameOverDialog () {
		dialog = (Texture2D) Resources.Load("Dialogs/Dialog_GameOver",typeof(Texture2D));
		button_restart = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Restart",typeof(GUISkin));
		button_mainmenu = (GUISkin) Resources.Load("GUISkins/Game Play/Button_MainMenu",typeof(GUISkin));
		button_next = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Next",typeof(GUISkin));
		// Computed once, so later screen size changes are not followed; a scaled width of 400 on
		// an 800-wide screen puts the left edge at 400 - 200 = 200.
		rect = new Rect(Screen.width/2 - (Utils.getX(dialog.width)/2),Screen.height/2 - (Utils.getY(dialog.height)/2),Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public void Hide() {
		isShown = false;
		starPlayed = false;
	}

	public void Update() {
		if(!starPlayed) {
			starPlayed = true;
			Audio_Star();
		}
	}

	public void OnGUI() {
		GUI.depth = 1;
		if(isShown) {
			GUI.DrawTexture(rect,dialog);
			GUI.skin = button_restart;
			if(GUI.Button(new Rect(Utils.getX(220),Utils.getY(300),Utils.getX(button_restart.button.active.background.width),Utils.getY(button_restart.button.active.background.height)),string.Empty)) {
				Button_Restart_OnClick();
			}
			GUI.skin = button_mainmenu;
			if(GUI.Button(new Rect(Utils.getX(368),Utils.getY(300),Utils.getX(button_mainmenu.button.active.background.width),Utils.getY(button_mainmenu.button.active.background.height)),string.Empty)) {
				Button_MainMenu_OnClick();
			}
			GUI.skin = button_next;
			if(GUI.Button(new Rect(Utils.getX(516),Utils.getY(300),Utils.getX(button_next.button.active.background.width),Utils.getY(button_next.button.active.background.height)),string.Empty)) {
				Button_Next_OnClick();
			}
		}
	}
}
