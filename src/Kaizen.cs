using UnityEngine;
using UnityEngine.Advertisements;

public class Kaizen : MonoBehaviour {

	// Shows an interstitial ad.
	public void ShowAds () {
		Advertisement.Show ();
	}
}
