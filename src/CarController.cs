/*
 * isGameStarted(true) lets Update move the object and starts its audio; the engine and steer
 * prefs, read once in Start, scale speed and turn rate, and unset ones give 0.
 */
using UnityEngine;

// Drives the car from input once the intro ends, unless paused.
public class CarController : MonoBehaviour {
	int engine, steer;
	bool started, paused;

	void Start () {
		engine = PlayerPrefs.GetInt("engine");
		steer = PlayerPrefs.GetInt("steer");
	}

	public void Pause(bool p) {
		paused = p;
	}

	void isGameStarted(bool v) {
		started = v;
		audio.Play();
	}

	void stopAllSounds() {
		audio.Stop();
	}

	void Update () {
		if(started && !paused) {
			transform.Translate(0,0,Input.GetAxis("Vertical")*engine/4f*Time.deltaTime);
			transform.Rotate(0,Input.GetAxis("Horizontal")*steer*Time.deltaTime,0);
		}
	}
}
