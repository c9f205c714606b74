/*
 * Drags this object with the mouse or touch, moving it against the pointer so the view follows the
 * drag.
 */
using UnityEngine;

public class ViewDrag : MonoBehaviour 
{

	private float z;
	private Vector3 hit_position = Vector3.zero;
	private Vector3 current_position = Vector3.zero;
	private Vector3 camera_position  = Vector3.zero;

	void Start () 
	{

	}

	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			hit_position = Input.mousePosition;
			camera_position = transform.position;

		}

		if (Input.GetMouseButton(0))
		{	
			current_position = Input.mousePosition;
			LeftMouseDrag();  

		}
	}

	void LeftMouseDrag()
	{  
		// The screen point's z is the distance from the camera, taken from the object's height.
		current_position.z = hit_position.z = camera_position.y;

		Vector3 direction = Camera.main.ScreenToWorldPoint(current_position) - Camera.main.ScreenToWorldPoint(hit_position);

		// Reversing the offset moves the object opposite to the pointer.
		direction*=-1;

		Vector3 position = camera_position + direction; 

		transform.position = position;
	}
}
