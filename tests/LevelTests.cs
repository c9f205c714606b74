/*
 * Runs level scenes to check gameplay: which car stays, driving and steering, the pause menu and
 * its buttons, and the bus-stop route. Results are read from car positions, drawn buttons, the
 * loaded level and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game {
	const string Pause = "GUISkins/Game Play/Button_Pause", Resume = "GUISkins/Game Play/Button_Resume";
	const string MainMenu = "GUISkins/Game Play/Button_MainMenu";

	/// <summary>
	/// The level's timer is a spawned clone, so it is found by its clone name.
	/// </summary>
	static GameTimer Timer() { return GameObject.Find("GameTimer(Clone)").GetComponent<GameTimer>(); }

	[Fact]
	public void OnlyTheSelectedCarStaysAndDrivesOnceTheIntroEnds() {
		// The prefs are set here instead of calling Play so the car can be checked before the
		// 4.5-second intro ends. At 3.5 s, with throttle held, the car is still at z 0.
		PlayerPrefs.SetString("selected_car", "taxi2");
		PlayerPrefs.SetInt("engine", 40);
		PlayerPrefs.SetInt("steer", 20);
		Engine.Load(4);
		Engine.Axis("Vertical", 1);
		Engine.Run(3.5f);
		var car = GameObject.Find("taxi2");
		Assert.True(car && !GameObject.Find("taxi1") && !GameObject.Find("taxi3"));
		Assert.Equal(0, car.transform.position.z);
		Engine.Run(1);
		Assert.True(car.transform.position.z > 0);
	}

	[Fact]
	public void ThrottleDrivesAndSteeringTurnsTheCar() {
		var car = Play();
		Engine.Axis("Vertical", 1);
		Engine.Run(1);
		// One second at full throttle with engine 40 covers about 10 units.
		Assert.Equal(10, car.transform.position.z, 1);
		Engine.Axis("Horizontal", 1);
		Engine.Run(1);
		// The dot product gives the sine of the heading, and 57.3 scales it to about degrees. A
		// 20° turn gives sin 0.342 × 57.3 ≈ 19.6, which rounds to 20.
		Assert.Equal(20, Vector3.Dot(car.transform.TransformDirection(Vector3.forward), new Vector3(1, 0, 0)) * 57.3f, 0);
	}

	[Fact]
	public void PauseStopsTheCarAndTheTimerUntilResume() {
		PlayerPrefs.SetString("selected_car", "taxi1");
		PlayerPrefs.SetInt("engine", 40);
		Engine.Load(4);
		Engine.Run(1);
		Tap(Pause);
		Engine.Frame();
		// A pause tap during the intro draws no Resume. After the intro, the same tap pauses the
		// game and its timer.
		Assert.False(Drawn(Resume));
		Engine.Run(3.5f);
		Tap(Pause);
		Engine.Frame();
		Assert.True(Drawn(Resume) && Timer().isPaused);
		var car = GameObject.Find("taxi1");
		Engine.Axis("Vertical", 1);
		Engine.Run(1);
		// While paused, held throttle does not move the car.
		Assert.Equal(0, car.transform.position.z);
		Tap(Resume);
		Engine.Run(1);
		Assert.False(Drawn(Resume) || Timer().isPaused);
		Assert.True(car.transform.position.z > 0);
	}

	[Fact]
	public void RestartReloadsTheLevel() {
		Play(6);
		// Escape opens the pause menu, so the Restart button is then drawn. Restart reloads level
		// 6 with its clock near zero.
		Engine.Press(KeyCode.Escape);
		Tap("GUISkins/Game Play/Button_Restart");
		Assert.Equal(6, Application.loadedLevel);
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
	}

	[Fact]
	public void MainMenuAsksToConfirmBeforeLeaving() {
		// Starting from rateus 2, leaving through Yes raises it to 3 and sets ad_flag to 2. No
		// first returns to the pause menu, so Resume is drawn.
		PlayerPrefs.SetInt("rateus", 2);
		Play();
		Engine.Press(KeyCode.Escape);
		Tap(MainMenu);
		Engine.Frame();
		Tap("GUISkins/Game Play/Button_No");
		Engine.Frame();
		Assert.True(Drawn(Resume));
		Tap(MainMenu);
		Engine.Frame();
		Tap("GUISkins/Game Play/Button_Yes");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
	}

	[Fact]
	public void TheBusServesEachStopThenCompletesTheLevel() {
		var car = Play();
		var first = GameObject.Find("Stop");
		Engine.Axis("Vertical", 1);
		Engine.Run(3);
		float z = car.transform.position.z;
		// At about 10 units a second, the bus stops at the first stop near z 25 and holds for a
		// second while the stop's child moves up.
		Assert.InRange(z, 23.5f, 26.5f);
		Engine.Run(1);
		Assert.Equal(z, car.transform.position.z);
		Assert.True(first.activeSelf && first.transform.GetChild(0).localPosition.z > -1);
		Engine.Run(1);
		// One second later the stop is hidden and the car drives on. A further Stop then appears,
		// and nine more seconds complete the level.
		Assert.False(first.activeSelf);
		Assert.True(car.transform.position.z > z);
		Engine.Run(1);
		Assert.True(GameObject.Find("Stop"));
		Engine.Run(9);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelcompleteMode"));
		Assert.Equal(Scenes.GameOverLevel, Application.loadedLevel);
	}

	[Fact]
	public void TheBusDrivesOnOverTheGroundOnceAStopIsServed() {
		var car = Play();
		var ground = new GameObject("Ground");
		ground.transform.position = new Vector3(0, -1, 50);
		// A ground collider 20 × 1 × 200 lies under the route. After seven seconds the car has
		// passed z 40.
		ground.AddComponent<Collider>().size = new Vector3(20, 1, 200);
		Engine.Axis("Vertical", 1);
		Engine.Run(7);
		Assert.True(car.transform.position.z > 40);
	}

	[Fact]
	public void ThreeCornersOverAStopAreNotEnough() {
		var car = Play();
		var first = GameObject.Find("Stop");
		// At x 2 the stop is still there after 1.5 s. Centred at x 0, it is served within 2.5 s.
		Place(car, 2, 25);
		Engine.Run(1.5f);
		Assert.True(first.activeSelf);
		Place(car, 0, 25);
		Engine.Run(2.5f);
		Assert.False(first.activeSelf);
	}
}
