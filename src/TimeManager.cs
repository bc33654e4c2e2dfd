/*
 * Counts down the level's time limit. Awake picks a start value from times by the current level.
 * Update subtracts frame time and shows the rest as MM:SS. When the time runs out, it sets the
 * shared stop flag and calls GameManager.levelFailed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

	public GameManager mGameManager;
	public Text timeText;

	public GameObject timeGUI;
	public float[] times;

	/// <summary>
	/// Static, so Start clears it in each scene; while it is true, Update does nothing.
	/// </summary>
	public static bool isTimerStoped = false;
	private float startTime;

	void Awake(){
		timeSetter (PlayerPositionManager.currentLevel);
	}



	// Use this for initialization
	void Start () {
		isTimerStoped = false;
	}

	void Update () {
		if (isTimerStoped)
			return;
		startTime -= Time.deltaTime;
		// For example, 75.4 gives 1 minute and 15.4 seconds, shown as 01:15, and 5.2 shows as
		// 00:05.
		float minutes = Mathf.Floor(startTime / 60);
		float seconds = startTime % 60;
		float wholeSeconds = Mathf.Floor(seconds);
		if (seconds <10) 
			timeText.text= "0" + minutes.ToString() + ":0" + wholeSeconds.ToString();
		 else
		timeText.text= "0" + minutes.ToString() + ":" + wholeSeconds.ToString();

		// Once startTime passes zero, Floor gives -1 minutes and the remainder turns negative; the
		// timer then stops, so the level fails once.
		if (minutes < 0 && seconds <0.1f) {
			isTimerStoped = true;
			timeText.text = "00:00";
			mGameManager.levelFailed ();
		}

	}

	private void timeSetter(int number){

		// Levels 0 to 9 read times at the same index, so times needs ten entries; any other level
		// leaves startTime at 0.
		switch (number) {
		case 0:
			startTime = times [0];
			break;
		case 1:
			startTime = times [1];
			break;
		case 2:
			startTime = times [2];
			break;
		case 3:
			startTime = times [3];
			break;
		case 4:
			startTime = times [4];
			break;
		case 5:
			startTime = times [5];
			break;
		case 6:
			startTime = times [6];
			break;
		case 7:
			startTime = times [7];
			break;
		case 8:
			startTime = times [8];
			break;
		case 9:
			startTime = times [9];
			break;
		}
	
	}
}
