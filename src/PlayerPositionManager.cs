using UnityEngine;

/// <summary>
/// All ten levels live in one level scene: only the chosen level's items are shown.
/// </summary>
public class PlayerPositionManager : MonoBehaviour {

	/// <summary>
	/// The chosen level, counting from 0; static so it survives the load of the level scene.
	/// </summary>
	public static int currentLevel;
	public GameObject[] levelItems;
	public GameObject playerHolder;

	// Hides the other levels before the other scripts look for their objects in Start.
	void Awake () {
		for (int i = 0; i < levelItems.Length; i++) {
			levelItems [i].SetActive (i == currentLevel);
		}
	}
}
