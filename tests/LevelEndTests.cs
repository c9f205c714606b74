/*
 * Plays a level through the harness and checks how it ends: parking in the bay, the countdown, a
 * direct completion and the obstacle penalty. Each case is judged by PlayerPrefs and the loaded
 * level.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : Game {
	/// <summary>
	/// Sends mode 1 to the GamePlay-tagged object, the same value the completion tests later read
	/// from LevelcompleteMode.
	/// </summary>
	static void Complete() { GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 1); }

	[Fact]
	public void StandingOnTheBayUntilTheBarDrainsCompletesTheLevel() {
		var car = Play();
		Place(car, 0, 100);
		Engine.Run(3);
		// The car leaves the bay for one frame between two 3-second stays. Level 4 is still loaded
		// after the second stay, and two more seconds bring the GameOver level.
		Place(car, 0, 90);
		Engine.Frame();
		Place(car, 0, 100);
		Engine.Run(3);
		Assert.Equal(4, Application.loadedLevel);
		Engine.Run(2);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelcompleteMode"));
		Assert.Equal(Scenes.GameOverLevel, Application.loadedLevel);
	}

	[Fact]
	public void TheCountdownEndsTheLevelAsTimeUp() {
		Play();
		// Play has already run 4.5 seconds, so this stops 0.1 s short of a minute. Another 0.2 s
		// crosses it and ends the level as time up (mode 3).
		Engine.Run(60 - 4.5f - 0.1f);
		Assert.Equal(4, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelcompleteMode"));
		Assert.Equal(Scenes.GameOverLevel, Application.loadedLevel);
	}

	[Fact]
	public void CompletionOpensTheNextLevelAndPaysTheCash() {
		Play(6);
		Complete();
		// Completing level 6 saves 4 levels, 500 cash, next level 6 and the time as "4 sec".
		Assert.Equal(4, PlayerPrefs.GetInt("levels"));
		Assert.Equal(500, PlayerPrefs.GetInt("cashlevel"));
		Assert.Equal(6, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal("4 sec", PlayerPrefs.GetString("time"));

		Play(5);
		Complete();
		// Completing level 5 leaves levels at 4 but adds another 500, bringing cash to 1000.
		Assert.Equal(4, PlayerPrefs.GetInt("levels"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cashlevel"));
	}

	[Fact]
	public void HittingTheObstacleCostsFiveHundredOverFiveHundredCash() {
		PlayerPrefs.SetInt("cashlevel", 800);
		Play();
		// Reversing into the obstacle shows LabelMoney and takes 500 of the 800 cash.
		Engine.Axis("Vertical", -1);
		Engine.Run(1.5f);
		Assert.True(GameObject.Find("LabelMoney"));
		Assert.Equal(300, PlayerPrefs.GetInt("cashlevel"));

		// In a new play without throttle, no label appears and the cash stays at 300.
		Play();
		Engine.Run(1.5f);
		Assert.False(GameObject.Find("LabelMoney"));
		Assert.Equal(300, PlayerPrefs.GetInt("cashlevel"));
	}
}
