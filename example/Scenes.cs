// The engine's part: builds each scene from the objects that its scripts look up or take in their
// fields. Art and sounds are blank placeholders named after their fields.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Comes right after the twenty play levels, indexes 4 to 23, that Register gives to Level.
	/// </summary>
	public const int GameOverLevel = 24;

	public static void Register() {
		On(0, null, () => Debug.Log("the main menu has no scripts in the files"));
		On(1, null, () => Debug.Log("the level select has no scripts in the files"));
		On(2, "CarSelection", CarSelection);
		On(3, "Store", Store);
		for (int i = 4; i <= 23; i++) On(i, null, Level);
		On(GameOverLevel, "GameOver", GameOver);
	}
	static void On(int index, string name, Action build) {
		// Every load first prints its index and, for a named scene, its name, for example "loaded
		// level 3 Store", before the builder adds the scene's objects.
		Engine.Register(index, name, () => { Console.WriteLine("loaded level " + index + (name == null ? "" : " " + name)); build(); });
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to it; an object made
	/// inactive stays out of Engine.scene, and so out of frames, lookups and physics, until it is
	/// activated.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}
	/// <summary>
	/// The AudioSource goes first so the script's audio already finds one; the asset fields are
	/// filled after AddComponent has run Awake, so during Awake they still hold their declared
	/// values.
	/// </summary>
	static T Script<T>(GameObject g) where T : MonoBehaviour {
		g.AddComponent<AudioSource>();
		var s = g.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUISkin) || f.FieldType == typeof(Texture2D) || f.FieldType == typeof(AudioClip)))
			f.SetValue(s, Resources.Load(f.Name, f.FieldType));
		return s;
	}
	static void Box(GameObject g, float x, float y, float z, bool trigger) {
		var c = g.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
	}

	static void CarSelection() {
		var s = Script<CarSelectionSceneScript>(Make("CarSelection"));
		Make("Timer").AddComponent<Timer>();
		s.cars = new[] { Make("taxi1"), Make("taxi2"), Make("taxi3") };
		s.loading4 = Make("loading4", active: false);
		s.texture_loading = Make("loading", active: false);
		s.texture_loading2 = Make("loading2");
	}

	static void Store() {
		Script<StoreScript>(Make("Store"));
	}

	// The bus starts at the origin facing +z: a coin at z 10, stops at 25 and 70, the bay at 100;
	// the obstacle is behind it at -12 and the traffic spawner beside the coin.
	static void Level() {
		var camera = Make("Main Camera", null, 0, 6, -10);
		// The tag and the Camera come before GamePlayScript because AddComponent runs the script's
		// Awake at once, and Camera.main finds a camera only through this tag.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var play = Script<GamePlayScript>(camera);
		camera.AddComponent<SmoothFollow>();
		Make("Label").AddComponent<GUITexture>();
		play.Lifebar = Make("Lifebar");
		play.Lifebar.AddComponent<TextMesh>().text = "3";
		play.loading = Make("loading", null, 0.5f, 0.5f, 0, false);
		play.LabelMoney = Make("LabelMoney", active: false);

		var stops = new[] { Stop(25), Stop(70) };
		stops[1].SetActive(false);
		var bay = Make("ParkingBay", null, 0, 0, 100);
		// Named Parking like the stops' boxes, which Parkingstrategy's downward rays look for: a
		// car at (0, 1, 100) has its corners at x ±1 and z 97.5 and 102.5, all inside this box's x
		// -2 to 2 and z 96 to 104.
		Box(Make("Parking", bay.transform), 4, 0.2f, 8, false);
		foreach (var name in new[] { "taxi1", "taxi2", "taxi3" }) Car(name, stops, bay, camera);

		var timer = Make("Countdown", null, 0, 5, 0);
		timer.AddComponent<TextMesh>();
		var countdown = timer.AddComponent<mytimer>();
		countdown.TimerObject = timer;
		countdown.levelTime = 60;

		var coin = Make("Coin", null, 0, 1, 10);
		coin.AddComponent<Animation>();
		var coinScript = Make("coin", coin.transform).AddComponent<CoinScript>();
		coinScript.IsRotate = true;
		// The trigger sits on the child; a car's Body, 6 long, starts to overlap it when the car
		// reaches z 6.5, and OnTriggerEnter goes to both objects and every parent above them.
		Box(coinScript.gameObject, 1, 1, 1, true);

		var traffic = Make("Traffic", null, 8, 1, 10);
		traffic.AddComponent<Taffic>();
		Box(traffic, 2, 2, 2, true);
		Make("Arrow", null, 0, 3, 0).AddComponent<arrow>().target = stops[0].transform;
		// Solid, so it gets collision messages rather than a trigger; a reversing car's Body
		// reaches its face at z -11.5 once the car is at z -8.5.
		Box(Make("Obstacle", null, 0, 1, -12), 4, 2, 1, false);
		Make("LifeBox").AddComponent<SpritesheetAnimation>();
	}

	static GameObject Stop(float z) {
		var stop = Make("Stop", null, 0, 0, z);
		for (int i = 0; i < 3; i++) Make("Passenger", stop.transform, 3, 0.5f, i - 1).AddComponent<Animation>();
		Box(Make("Parking", stop.transform), 4, 0.2f, 8, true);
		return stop;
	}

	static void Car(string name, GameObject[] stops, GameObject bay, GameObject camera) {
		var car = Make(name, null, 0, 1, 0);
		car.tag = "Cars";
		car.AddComponent<CarController>();
		car.AddComponent<Rotation>().wheels = new[] { -1, 1 }.SelectMany(x => new[] { -2, 2 }.Select(z => Make("Wheel", car.transform, x, -0.6f, z).transform)).ToArray();
		car.AddComponent<Rigidbody>();
		car.AddComponent<CenterOFMass>();
		var pivot = Make("pivot", car.transform);
		pivot.tag = "pivotRotate";
		pivot.AddComponent<CubeRotate>();
		var bus = car.AddComponent<parking>();
		bus.parkingSpot = bay;
		bus.PassengerStart = stops;
		bus.totalPassengers = stops.Length;
		bus.cubeRotation = pivot;
		bus.insidecamera = Make("Inside Camera", car.transform, 0, 1, 1).AddComponent<Camera>();
		bus.OutsideCamera = camera.GetComponent<Camera>();
		car.AddComponent<Detection>();
		car.AddComponent<CollisionDetection>();
		car.AddComponent<AudioSource>();
		car.AddComponent<Animation>();
		var body = Make("Body", car.transform);
		body.tag = "Collider";
		Box(body, 2.4f, 2, 6, false);
		// Corners are numbered in loop order: 1 at (-1, -2.5), 2 at (-1, 2.5), 3 at (1, -2.5) and
		// 4 at (1, 2.5) in the car's frame, feeding park1 to park4.
		int n = 1;
		foreach (var x in new[] { -1f, 1f })
			foreach (var z in new[] { -2.5f, 2.5f })
				Make("Corner", car.transform, x, 0, z).AddComponent<Parkingstrategy>().number = n++;
	}

	// Restart, Mainmenu and Next stand 10 in front of the camera; on the screen (top-left origin)
	// they are around (275, 323), (400, 323) and (525, 323).
	static void GameOver() {
		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var s = Script<GameOverScript>(Make("GameOver"));
		s.Crashed = Make("Crashed", active: false);
		s.Timeup = Make("Timeup", active: false);
		s.complete = Make("complete", active: false);
		s.Restart = Button("Restart", -3);
		s.Mainmenu = Button("Mainmenu", 0);
		s.Next = Button("Next", 3);
		s.Earnings = Make("Earnings");
		s.Earnings.AddComponent<TextMesh>();
		s.time = Make("time");
		s.time.AddComponent<TextMesh>();
	}
	static GameObject Button(string name, float x) {
		// Buttons start inactive, so frames and raycasts skip them until something activates them.
		var g = Make(name, null, x, -2, 10, false);
		Box(g, 2, 1, 0.2f, false);
		return g;
	}
}
