/*
 * Tracks coin pickups. A coin-tagged object that gets a trigger hides itself and adds 50 to the
 * coin total saved in PlayerPrefs. On level 5 each pickup also counts as a snowman hit, and the
 * tenth hit completes the level through GameManager.
 */
using UnityEngine;

public class CoinCollection : MonoBehaviour {

	public GameObject Snowman_Image;
	public UnityEngine.UI.Text Snowman_COUNT_toDisplay;
	public UnityEngine.UI.Text coinsText;

	/// <summary>
	/// Static so DestinationManager can read it; it only completes level 5 once this reaches 10.
	/// </summary>
	public static int snowmanHitCount;

	GameManager mGameManager;
	GameObject mArrow;

	private static int coins = 0;
	void Start(){
		coins = PlayerPrefs.GetInt ("coins");

		if (PlayerPositionManager.currentLevel == 5) {

				snowmanHitCount = 0;

				Snowman_Image.SetActive (true);


				Snowman_COUNT_toDisplay.text = snowmanHitCount + "/10";
			
				mGameManager = FindObjectOfType<GameManager>();
				mArrow = GameObject.FindGameObjectWithTag("arrow");
				mArrow.SetActive(false);
		}


	}
	void Update(){
		// Re-reads the saved total each frame, so the label follows saves made by any instance.
		coinsText.text = PlayerPrefs.GetInt ("coins").ToString ();
	}

	public void OnTriggerEnter(){
		if (this.gameObject.CompareTag("coin")) {


			if(PlayerPositionManager.currentLevel == 5){
				snowmanHitCount++;
				Snowman_COUNT_toDisplay.text = snowmanHitCount + "/10";
			}
			gameObject.SetActive(false);

			// For example, a saved total of 100 becomes 150.
			coins += 50;

			PlayerPrefs.SetInt("coins", coins );
			Debug.Log ("Total coins are :" + coins);
			Debug.Log ("Snowman Hit Count = "+snowmanHitCount);
		}

		if (PlayerPositionManager.currentLevel == 5 && snowmanHitCount == 10) {
			Invoke ("levelCompleteFunction", 1.5f);
		}
	}

	void levelCompleteFunction(){
		mGameManager.levelComplete();
	}
}
