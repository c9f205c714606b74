/*
 * Draws one image button at a fixed spot, sized from its skin's active background, and raises
 * MainMenu_Button_Pause_OnClick when it is clicked; the skin is loaded once, in the constructor.
 */
using UnityEngine;

// In-game HUD: the pause button.
public class GameGUI {
	public delegate void OnClickEvent();
	public event OnClickEvent MainMenu_Button_Pause_OnClick;
	GUISkin button_pause;

	public GameGUI () {
		button_pause = (GUISkin) Resources.Load("GUISkins/Game Play/Button_Pause",typeof(GUISkin));
	}

	public void OnGUI() {
		GUI.depth = 1;
		GUI.skin = button_pause;
		if(GUI.Button(new Rect(Utils.getX(720),Utils.getY(10),Utils.getX(button_pause.button.active.background.width),Utils.getY(button_pause.button.active.background.height)),string.Empty)) {
			MainMenu_Button_Pause_OnClick();
		}
	}
}
