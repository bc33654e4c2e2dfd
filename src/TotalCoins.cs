using UnityEngine;

public class TotalCoins : MonoBehaviour {

	public GameObject coinsGUI;

	// Use this for initialization
	void Start () {
	
		// Shows the saved total once; GetInt returns 0 when no coins were ever saved.
		coinsGUI.GetComponentInChildren<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt ("coins").ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
