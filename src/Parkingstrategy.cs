using UnityEngine;

// Flags whether this corner marker of the bus is over the parking spot.
public class Parkingstrategy : MonoBehaviour {
	public static bool park1, park2, park3, park4;
	public int number;
	RaycastHit hit;

	void Update () {
		bool over = Physics.Raycast(transform.position, -Vector3.up, out hit, 5) && hit.collider.name == "Parking";
		switch(number) {
			case 1: park1 = over; break;
			case 2: park2 = over; break;
			case 3: park3 = over; break;
			case 4: park4 = over; break;
		}
	}
}
