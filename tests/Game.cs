using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine with the example's scenes, as the game is joined.
public abstract class Game {
	static Game() { Scenes.Register(); }

	protected Game() {
		Engine.Reset();
		Parkingstrategy.park1 = Parkingstrategy.park2 = Parkingstrategy.park3 = Parkingstrategy.park4 = false;
		Billing.paid = false;
	}

	protected static bool Drawn(string name) { return Engine.drawn.Any(d => d.name == name); }

	// Taps the button that the last frame drew with this skin.
	protected static void Tap(string skin) {
		var b = Engine.drawn.Last(d => d.what == "button" && d.name == skin);
		Engine.Tap(b.rect.x + 1, b.rect.y + 1);
	}

	// A level with the car that car selection stored, run until the intro ends.
	protected static GameObject Play(int level = 4, string car = "taxi1") {
		PlayerPrefs.SetString("selected_car", car);
		PlayerPrefs.SetInt("engine", 40);
		PlayerPrefs.SetInt("steer", 20);
		Engine.Load(level);
		Engine.Run(4.5f);
		return GameObject.Find(car);
	}

	protected static void Place(GameObject car, float x, float z) { car.transform.position = new Vector3(x, 1, z); }
}
