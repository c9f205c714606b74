/*
 * Each LateUpdate moves damping times deltaTime of the way toward a point distance behind and
 * height above the target, then looks at it; with no target it does nothing.
 */
using UnityEngine;

// Camera that follows behind and above a target.
public class SmoothFollow : MonoBehaviour {
	public float distance = 10, height = 5, damping = 3;
	Transform target;

	public void SetTarget(Transform t) {
		target = t;
	}

	void LateUpdate () {
		if(target == null) return;
		Vector3 wanted = target.position - target.TransformDirection(Vector3.forward)*distance + Vector3.up*height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping*Time.deltaTime);
		transform.LookAt(target);
	}
}
