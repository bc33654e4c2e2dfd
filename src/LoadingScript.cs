using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// The level scene stands right after "loading" in build order.
	void Start () {
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
