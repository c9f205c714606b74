/*
 * Loads the GameOver scene with a completion mode, the next level, cash and time in PlayerPrefs.
 * It checks which result objects are active, the time and earnings text, and which level each
 * button loads.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : Game {
	static void Open(int mode, int level) {
		PlayerPrefs.SetInt("LevelcompleteMode", mode);
		PlayerPrefs.SetInt("NextLevel", level);
		PlayerPrefs.SetInt("cashlevel", 1500);
		PlayerPrefs.SetString("time", "42 sec");
		Engine.Load("GameOver");
		Engine.Frame();
	}
	/// <summary>
	/// GameObject.Find returns only active objects, so a hidden object reads as false here.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name); }

	[Fact]
	public void ACompletedLevelShowsCompleteAndNextButNotAfterTheLast() {
		Open(1, 5);
		Assert.True(Active("complete") && Active("Next") && Active("Restart") && !Active("Timeup"));
		Assert.Equal("42 sec", GameObject.Find("time").GetComponent<TextMesh>().text);
		Assert.Equal("1500", GameObject.Find("Earnings").GetComponent<TextMesh>().text);
		// With 23 as the next level, the Next button is not shown.
		Open(1, 23);
		Assert.False(Active("Next"));
	}

	[Fact]
	public void TimeUpShowsTimeUp() {
		Open(3, 5);
		Assert.True(Active("Timeup") && Active("Mainmenu"));
		Assert.False(Active("complete") || Active("Next"));
	}

	[Fact]
	public void TheButtonsLoadTheLevelPlayedTheMenuAndTheNextLevel() {
		Open(1, 5);
		// Buttons are tapped by screen position. The left one replays level 5, the middle one
		// loads the menu (0) and the right one loads level 6.
		Engine.Tap(275, 323);
		Assert.Equal(5, Application.loadedLevel);
		Open(1, 5);
		Engine.Tap(400, 323);
		Assert.Equal(0, Application.loadedLevel);
		Open(1, 5);
		Engine.Tap(525, 323);
		Assert.Equal(6, Application.loadedLevel);
	}
}
