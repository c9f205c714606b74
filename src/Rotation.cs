/*
 * Spins every wheel about x by the frame's forward travel: 0.5 units ahead turns each 28.65
 * degrees, and reversing turns them back.
 */
using UnityEngine;

// Turns the wheels by the distance the car moved forward.
public class Rotation : MonoBehaviour {
	public Transform[] wheels;
	bool paused;
	Vector3 lastPosition;

	void Start () {
		lastPosition = transform.position;
	}

	void Pause(bool p) {
		paused = p;
	}

	void Update () {
		if(!paused) {
			float distance = Vector3.Dot(transform.position - lastPosition, transform.TransformDirection(Vector3.forward));
			foreach(Transform wheel in wheels)
				wheel.Rotate(distance * 57.3f, 0, 0);
		}
		// Updated even while paused, so resuming spins nothing for the paused travel.
		lastPosition = transform.position;
	}
}
