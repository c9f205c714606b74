/*
 * Tests the car selection scene through the shared Game harness. Each test loads the scene with
 * Open, taps buttons by the skin name the last frame drew, and checks the cars in the scene, the
 * labels drawn and the PlayerPrefs written. A frame is run after most taps so that the next
 * assertion sees what the scene draws next.
 */
using UnityEngine;
using Xunit;

public class CarSelectionTests : Game {
	const string Next = "skin_button_next", Prev = "skin_button_prev", PlayButton = "skin_button_play";
	const string Yes = "GUISkins/Game Play/Button_Yes", No = "GUISkins/Game Play/Button_No";

	/// <summary>
	/// The frame after loading is needed because Tap can only find buttons that a frame has already
	/// drawn.
	/// </summary>
	static void Open() {
		Engine.Load("CarSelection");
		Engine.Frame();
	}

	[Fact]
	public void NextAndPrevBrowseTheCarsWithTheirPricesAndLocks() {
		Open();
		Tap(Next);
		Engine.Frame();
		// After one Next and a frame, the second car replaces the first. It shows its 4000 price
		// and a lock because car2 is not yet owned.
		Assert.True(GameObject.Find("taxi2") && !GameObject.Find("taxi1"));
		Assert.True(Drawn(" $ 4000") && Drawn("texture_lock"));
		Tap(Prev);
		Engine.Frame();
		Assert.True(GameObject.Find("taxi1") && !GameObject.Find("taxi2"));
		// The first car draws neither a lock nor a Prev button.
		Assert.False(Drawn("texture_lock") || Drawn(Prev));

		// Setting car2 to 1 marks the second car as owned, so browsing to it again draws no lock.
		PlayerPrefs.SetInt("car2", 1);
		Tap(Next);
		Engine.Frame();
		Assert.False(Drawn("texture_lock"));
		Tap(Next);
		Engine.Frame();
		Assert.True(GameObject.Find("taxi3") && Drawn(" $ 6000"));
		// taxi3 is the last car, so no Next button is drawn for it.
		Assert.False(Drawn(Next));
	}

	[Fact]
	public void PlayStoresTheCarAndLoadsTheLevel() {
		PlayerPrefs.SetInt("level", 5);
		Open();
		Tap(PlayButton);
		Assert.Equal("taxi1", PlayerPrefs.GetString("selected_car"));
		// Playing taxi1 stores its name and its stats in the order steer 20, engine 40, car score
		// 300 and no four-wheel drive.
		Assert.Equal(new[] { 20, 40, 300, 0 }, new[] { PlayerPrefs.GetInt("steer"), PlayerPrefs.GetInt("engine"), PlayerPrefs.GetInt("carscore"), PlayerPrefs.GetInt("fourwheeldrive") });
		Assert.Equal(5, Application.loadedLevel);

		PlayerPrefs.SetInt("level", 9);
		Open();
		Tap(PlayButton);
		// With a saved level of 9, the tap loads level 2 first, and the following frame moves on
		// to level 9.
		Assert.Equal(2, Application.loadedLevel);
		Engine.Frame();
		Assert.Equal(9, Application.loadedLevel);

		// In free mode the scene goes to level 20 after a frame, whatever level is saved.
		PlayerPrefs.SetString("Mode", "free");
		Open();
		Tap(PlayButton);
		Engine.Frame();
		Assert.Equal(20, Application.loadedLevel);
	}

	[Fact]
	public void BackAndEscapeLoadTheLevelSelect() {
		Open();
		Tap("skin_button_back");
		Assert.Equal(1, Application.loadedLevel);
		Open();
		// Escape does the same as the back button and loads level 1.
		Engine.Press(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CheckCarUnlockNamesTheBestCarThatTheCashBuys() {
		Open();
		// checkCarUnlock picks the best car that 6000 cash buys and saves that car's steer (28)
		// and price. 4000 buys taxi2 and 3999 buys nothing. Once car2 is owned, 4000 gives an
		// empty name.
		Assert.Equal("taxi3", CarSelectionSceneScript.checkCarUnlock(6000, 0));
		Assert.Equal(28, PlayerPrefs.GetInt("checkCarUnlock_steer"));
		Assert.Equal(6000, PlayerPrefs.GetInt("checkCarUnlock_Cash"));
		Assert.Equal("taxi2", CarSelectionSceneScript.checkCarUnlock(4000, 0));
		Assert.Equal("", CarSelectionSceneScript.checkCarUnlock(3999, 0));
		PlayerPrefs.SetInt("car2", 1);
		Assert.Equal("", CarSelectionSceneScript.checkCarUnlock(4000, 0));
	}

	[Fact]
	public void PlayOnALockedCarOffersToUnlockItForItsPrice() {
		// Here 5000 cash covers the second car's 4000 price and leaves 1000 after Yes.
		PlayerPrefs.SetInt("cashlevel", 5000);
		Open();
		Tap(Next);
		Tap(PlayButton);
		Engine.Frame();
		Assert.True(Drawn(Yes));
		Tap(Yes);
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cashlevel"));
		Engine.Frame();
		Assert.False(Drawn(Yes) || Drawn("texture_lock"));

		Tap(Next);
		Tap(PlayButton);
		Engine.Frame();
		// With 1000 left, Yes on taxi3 (6000) changes nothing and closes the dialog.
		Tap(Yes);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cashlevel"));
		Assert.False(Drawn(Yes));

		Tap(PlayButton);
		Engine.Frame();
		// No closes the dialog without buying the car.
		Tap(No);
		Engine.Frame();
		Assert.False(Drawn(No));
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
	}
}
