/*
 * Checks single parts of a played level: the coin and its timer, the traffic spawner, the guide
 * arrow, the blinking lives box and the car's centre of mass.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPartsTests : Game {
	[Fact]
	public void TheCarGrabsTheCoinItDrivesThrough() {
		Play();
		var coin = GameObject.Find("coin");
		Engine.Axis("Vertical", 1);
		Engine.Run(1.5f);
		Assert.True(coin.GetComponent<CoinScript>().IsCollided());
		// Right after it is grabbed, the coin has started shrinking below full scale; two seconds
		// later it is hidden.
		Assert.InRange(coin.transform.localScale.x, 0, 0.99f);
		Engine.Run(2);
		Assert.False(coin.activeSelf);
	}

	[Fact]
	public void AnUngrabbedCoinHidesWhenItsTimerRunsOut() {
		Play();
		var coin = GameObject.Find("coin");
		var timer = new GameObject("CoinTimer").AddComponent<Timer>();
		timer.SetTimeDuration(1);
		// A coin given a 1-second timer is still shown at 0.9 s. By 1.1 s both the coin and its
		// parent are hidden.
		coin.GetComponent<CoinScript>().SetTimer(timer);
		Engine.Run(0.9f);
		Assert.True(coin.activeSelf);
		Engine.Run(0.2f);
		Assert.False(coin.activeSelf || coin.transform.parent.gameObject.activeSelf);
	}

	/// <summary>
	/// Counts clones of both traffic prefabs, since the spawner may create either one.
	/// </summary>
	static int Traffic() { return Engine.scene.Count(g => g.name == "traffic0(Clone)" || g.name == "traffic1(Clone)"); }

	[Fact]
	public void TheSpawnerBringsTrafficUntilACarEntersIt() {
		var car = Play();
		var spawner = GameObject.Find("Traffic");
		Assert.Equal(1, Traffic());
		Engine.Run(3.4f);
		// The scene starts with one traffic car and has two after 3.4 s. notcondition(false) stops
		// further spawns.
		Assert.Equal(2, Traffic());
		spawner.GetComponent<Taffic>().notcondition(false);
		Engine.Run(3.4f);
		Assert.Equal(2, Traffic());
		Place(car, 8, 10);
		Engine.Frame();
		// Placing the car at (8, 10) inside the spawner destroys it, and a destroyed GameObject
		// reads as false.
		Assert.False(spawner);
	}

	[Fact]
	public void TheArrowTurnsOnlyAboutTheVerticalAxis() {
		Play();
		var arrow = GameObject.Find("Arrow").transform;
		arrow.position = new Vector3(-25, 3, 25);
		Engine.Frame();
		var forward = arrow.TransformDirection(Vector3.forward);
		// With the arrow raised to height 3, its forward vector is (1, 0, …) to three decimals, so
		// it gains no tilt.
		Assert.Equal(1, forward.x, 3);
		Assert.Equal(0, forward.y, 3);
	}

	[Fact]
	public void TheLivesBoxBlinksAndEndsOnTheFirstTexture() {
		Play();
		var timer = new GameObject("BlinkTimer");
		timer.AddComponent<Timer>();
		GameObject.Find("LifeBox").GetComponent<SpritesheetAnimation>().Animate(2, timer);
		bool blinked = false;
		// Over 90 frames, blinked records whether the second texture was drawn in any frame. By
		// the end, the first texture is shown and the timer clone is gone.
		for (int i = 0; i < 90; i++) {
			Engine.Frame();
			blinked |= Drawn("GamePlay/life box2");
		}
		Assert.True(blinked && Drawn("GamePlay/life box"));
		Assert.DoesNotContain(Engine.scene, g => g.name == "BlinkTimer(Clone)");
		Engine.Run(0.5f);
		Assert.False(Drawn("GamePlay/life box2"));
	}

	[Fact]
	public void TheCarsCentreOfMassIsLowered() {
		var car = Play();
		// The car's rigidbody centre of mass must be exactly -0.9 in y.
		Assert.Equal(-0.9f, car.rigidbody.centerOfMass.y);
	}
}
