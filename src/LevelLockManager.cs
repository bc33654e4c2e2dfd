/*
 * Drives the level selection screen. Awake reads the nine unlock flags that GameManager saves, and
 * Start copies them into levelLocks in order. lockUnlock then disables the button of each level
 * still at 0 and removes one child from each unlocked button. startLevel stores the chosen number
 * and loads the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour {

	public UnityEngine.UI.Scrollbar viewSlider;

	public float slideValue;
	/// <summary>
	/// Index 0 holds the levelTwo flag and index 8 the levelTen flag; buttons[i] must be the
	/// matching button, so buttons needs at least nine entries.
	/// </summary>
	private int[] levelLocks = new int[9];

	private int levelTwo;
	private int levelThere;
	private int levelFour;
	private int levelFive;
	private int levelSix;
	private int levelSeven;
	private int levelEight;
	private int levelNine;
	private int levelTen;


	public GameObject[] buttons;

	private Kaizen ads;

	void Awake(){

		levelTwo = PlayerPrefs.GetInt ("levelTwo");
		levelThere = PlayerPrefs.GetInt ("levelThere");
		levelFour = PlayerPrefs.GetInt ("levelFour");
		levelFive = PlayerPrefs.GetInt ("levelFive");
		levelSix = PlayerPrefs.GetInt ("levelSix");
		levelSeven = PlayerPrefs.GetInt ("levelSeven");
		levelEight = PlayerPrefs.GetInt ("levelEight");
		levelNine = PlayerPrefs.GetInt ("levelNine");
		levelTen = PlayerPrefs.GetInt ("levelTen");


		ads = FindObjectOfType<Kaizen> ();

	}



	// Use this for initialization
	void Start () {

	levelLocks[0]  = levelTwo;
	levelLocks[1]  = levelThere;
	levelLocks[2]  = levelFour;
	levelLocks[3]  = levelFive;
	levelLocks[4]  = levelSix;
	levelLocks[5]  = levelSeven;
	levelLocks[6]  = levelEight;
	levelLocks[7]  = levelNine;
	levelLocks[8]  = levelTen;

 	lockUnlock ();
	ads.ShowAds ();
	}
	private void lockUnlock(){
	

		for (int i=0; i < levelLocks.Length; i++) {
			int num = levelLocks[i];
					if (num == 0) {
							Debug.Log ("value of num is now  "+ num);
					buttons [i].transform.GetComponent<Button> ().interactable = false;
					}else{
					// Unlocked buttons lose their child at index 1, so each button needs at least
					// two children.
					Destroy (buttons [i].transform.GetChild(1).gameObject);
						
					}
				}

	}

	public void startLevel(int levelNumber){

		// TimeManager and GameManager.nextLevel read this static value in later scenes.
		PlayerPositionManager.currentLevel = levelNumber;
		Application.LoadLevel ("loading");
	}

	public void backToMain(){
		Application.LoadLevel ("newShopRover");
	}

	public void moveLeft(){
			// Scrollbar keeps its value within 0 to 1, so repeated presses stop at the end.
			viewSlider.value += slideValue;
		}
	
		public void moveRight(){
			viewSlider.value -= slideValue;
		}
}
