/*
 * Checks Timer and GameTimer the same way: elapsed time leaves out paused spans, Toggle fires once
 * per duration, and Increment past now resets elapsed. It also checks that dragging moves a
 * top-down camera the opposite way.
 */
using UnityEngine;
using Xunit;

public class TimerTests : Game {
	[Fact]
	public void TimerLeavesOutPausesTogglesOnceADurationAndResetsPastNow() {
		var timer = new GameObject("t").AddComponent<Timer>();
		timer.SetTimeDuration(0.5f);
		Engine.Frame();
		timer.pause();
		Engine.Run(1);
		timer.resume();
		Engine.Run(1);
		// The second paused is not counted, so elapsed is 1 after a second of running.
		Assert.Equal(1, timer.GetElapsedTime());
		// This first Toggle call comes before counting, so a toggle already due is not counted.
		timer.Toggle();
		int toggles = 0;
		for (int i = 0; i < 100; i++) { Engine.Frame(); if (timer.Toggle()) toggles++; }
		Assert.Equal(3, toggles);
		// Incrementing the start time 100 seconds past now gives an elapsed time of 0.
		timer.Increment(100);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void GameTimerLeavesOutPausesTogglesOnceADurationAndResetsPastNow() {
		var timer = new GameObject("t").AddComponent<GameTimer>();
		// The GameTimer is tested with its object inactive, started by hand with StartTime.
		timer.gameObject.SetActive(false);
		timer.SetTimeDuration(1);
		timer.StartTime();
		timer.Pause();
		Engine.Run(1);
		timer.Resume();
		Engine.Run(2);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.Toggle();
		int toggles = 0;
		for (int i = 0; i < 150; i++) { Engine.Frame(); if (timer.Toggle()) toggles++; }
		// With a 1-second duration, 150 frames give two toggles.
		Assert.Equal(2, toggles);
		timer.Increment(100);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void DraggingOnATopDownCameraMovesItTheOppositeWay() {
		var camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<ViewDrag>();
		camera.transform.position = new Vector3(0, 10, 0);
		camera.transform.localRotation = Quaternion.Euler(90, 0, 0);
		// Passing true makes each tap a drag, here from (400, 240) to (500, 200). The camera moves
		// to negative x and z and keeps its height of 10.
		Engine.Tap(400, 240, true);
		Engine.Tap(500, 200, true);
		Assert.True(camera.transform.position.x < -1);
		Assert.True(camera.transform.position.z < -0.5f);
		Assert.Equal(10, camera.transform.position.y, 3);
	}
}
