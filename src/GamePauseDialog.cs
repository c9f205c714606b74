/*
 * While Show has set isShown, OnGUI draws the pause texture centred on the screen with Resume on
 * top and Restart and Main menu side by side below, each click raising that button's event; a
 * click does not hide the dialog, which stays up until Hide is called.
 */
using UnityEngine;

// Pause dialog: resume, restart or main menu.
public class GamePauseDialog {
	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_Resume_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	GUISkin button_resume;
	GUISkin button_restart;
	GUISkin button_mainmenu;
	Texture2D dialog;
	Rect rect;
	public bool isShown;

	public GamePauseDialog () {
		dialog = (Texture2D) Resources.Load("Dialogs/Dialog_Pause",typeof(Texture2D));
		button_resume = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Resume",typeof(GUISkin));
		button_restart = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Restart",typeof(GUISkin));
		button_mainmenu = (GUISkin) Resources.Load("GUISkins/Game Play/Button_MainMenu",typeof(GUISkin));
		// Fixed at construction: the left edge is Screen.width/2 less half the scaled width, and
		// the top likewise from the height.
		rect = new Rect(Screen.width/2 - (Utils.getX(dialog.width)/2),Screen.height/2 - (Utils.getY(dialog.height)/2),Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public void Show() {
		isShown = true;
	}

	public void Hide() {
		isShown = false;
	}

	public void OnGUI() {
		GUI.depth = 1;
		if(isShown) {
			GUI.DrawTexture(rect,dialog);
			GUI.skin = button_resume;
			// Each button is sized from its skin's active background image, passed through the
			// same getX and getY as its position.
			if(GUI.Button(new Rect(Utils.getX(368),Utils.getY(170),Utils.getX(button_resume.button.active.background.width),Utils.getY(button_resume.button.active.background.height)),string.Empty)) {
				Button_Resume_OnClick();
			}
			GUI.skin = button_restart;
			if(GUI.Button(new Rect(Utils.getX(260),Utils.getY(300),Utils.getX(button_restart.button.active.background.width),Utils.getY(button_restart.button.active.background.height)),string.Empty)) {
				Button_Restart_OnClick();
			}
			GUI.skin = button_mainmenu;
			if(GUI.Button(new Rect(Utils.getX(476),Utils.getY(300),Utils.getX(button_mainmenu.button.active.background.width),Utils.getY(button_mainmenu.button.active.background.height)),string.Empty)) {
				Button_MainMenu_OnClick();
			}
		}
	}
}
