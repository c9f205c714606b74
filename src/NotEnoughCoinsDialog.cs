/*
 * While isShown is true, OnGUI draws the dialog centred on the screen with one OK button; the
 * button raises no event and only clears isShown, so from the next OnGUI on nothing is drawn.
 */
using UnityEngine;

// Tells the player there are not enough coins.
public class NotEnoughCoinsDialog {
	GUISkin button_ok;
	Texture2D dialog;
	Rect rect;
	public bool isShown;

	public NotEnoughCoinsDialog () {
		dialog = (Texture2D) Resources.Load("Dialogs/Dialog_NotEnoughCoins",typeof(Texture2D));
		button_ok = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Ok",typeof(GUISkin));
		rect = new Rect(Screen.width/2 - (Utils.getX(dialog.width)/2),Screen.height/2 - (Utils.getY(dialog.height)/2),Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public void OnGUI() {
		GUI.depth = 1;
		if(isShown) {
			GUI.DrawTexture(rect,dialog);
			GUI.skin = button_ok;
			if(GUI.Button(new Rect(Utils.getX(368),Utils.getY(280),Utils.getX(button_ok.button.active.background.width),Utils.getY(button_ok.button.active.background.height)),string.Empty)) {
				isShown = false;
			}
		}
	}
}
