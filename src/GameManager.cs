using UnityEngine;

public class GameManager : MonoBehaviour {
	
	private Kaizen ads;
	public GameObject pauseMenu;
	public GameObject levelFailedMenu;
	public GameObject levelCompleteMenu;

	public GameObject Helicopter;
	public GameObject Car;
	private float distaceCar_Copter;
	public UnityEngine.UI.Text distance_Remaining;

	// Use this for initialization
	void Start () {
		ads = FindObjectOfType<Kaizen> ();
	}

	/// <summary>
	/// timeScale is global and survives scene loads, so a scene left paused or failed would start
	/// frozen without this reset.
	/// </summary>
	void Awake(){
		Time.timeScale = 1f;
		pauseMenu.SetActive (false);
		levelFailedMenu.SetActive (false);
		levelCompleteMenu.SetActive (false);
	}

	// Pause Game
	public void pauseGame(){
		pauseMenu.SetActive (true);
		// Zero timeScale stops physics, scaled Invoke delays, and timers driven by Time.deltaTime
		// such as TimeManager.
		Time.timeScale = 0f;
	}

	//Resume Game
	public void resumeGame(){
		pauseMenu.SetActive (false);
		Time.timeScale = 1f;
	}

	// Restart Game
	public void restartGame(){
		ads.ShowAds ();
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	// if game failed show the menu with options
	public void levelFailed(){
		levelFailedMenu.SetActive (true);
		ads.ShowAds ();
		Time.timeScale = 0f;
	}

	//if game completed 
	public void levelComplete(){
		levelCompleteMenu.SetActive (true);
		Time.timeScale = 0f;
	}


	/// <summary>
	///  save which level will be able to select at level selection 
	///  window by sending 1= able to play 
	///  0= cannot play 
	/// </summary>
	/// <param name="number">Number.</param>
	private void unlockLevels(int number){

		// Finishing level n unlocks level n+1. These keys must match those read by
		// LevelLockManager exactly, "levelThere" included. Level 9 unlocks nothing.
		switch (number) {
		case 0:
			PlayerPrefs.SetInt ("levelTwo", 1);
			break;
		case 1:
			PlayerPrefs.SetInt ("levelThere", 1);
			break;
		case 2:
			PlayerPrefs.SetInt ("levelFour", 1);
			break;
		case 3:
			PlayerPrefs.SetInt ("levelFive", 1);
			break;

		case 4:
			PlayerPrefs.SetInt ("levelSix", 1);
			break;
		case 5:
			PlayerPrefs.SetInt ("levelSeven", 1);
			break;
		case 6:
			PlayerPrefs.SetInt ("levelEight", 1);
			break;
		case 7:
			PlayerPrefs.SetInt ("levelNine", 1);
			break;
		case 8:
			PlayerPrefs.SetInt ("levelTen", 1);
			break;

		}
	}

	// if the game is completed then go to the next level
	public void nextLevel(){
		// Unlocks using the finished level's index, then advances it.
		unlockLevels (PlayerPositionManager.currentLevel);
		PlayerPositionManager.currentLevel += 1;
		Application.LoadLevel ("levelSelection");
	
	}
	public void backToMain(){
		ads.ShowAds ();
		Application.LoadLevel ("startMenu");
	}

	void Update(){
		//helicopter maximum distance
		if(PlayerPositionManager.currentLevel == 6){
		distaceCar_Copter = Vector3.Distance(Car.transform.position,Helicopter.transform.position);
		Debug.Log("Helicopter Distance is : "+distaceCar_Copter);
		if(distaceCar_Copter > 150){
			levelFailedMenu.SetActive (true);
			Time.timeScale = 0f;
		}
	}
	}

}
