using UnityEngine;

public class ArrowDirection : MonoBehaviour {

	public GameObject Destination;

	// Turns the arrow to face the current destination.
	void Update () {
		transform.LookAt (Destination.transform);
	}
}
