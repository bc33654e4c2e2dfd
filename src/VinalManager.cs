using UnityEngine;

public class VinalManager : MonoBehaviour {

	public static int SELECTED_VINAL = 0;
	public static Color SELECTED_COLOR;
	public Material CarBodyMateril;


	public GameObject[] vinals;

	// Use this for initialization
	void Start () {
		// Resets the shared body material to gray each time this object starts.
		CarBodyMateril.color= Color.gray;
		applyVinals (SELECTED_VINAL);
	}

	/// <summary>
	/// Shows the vinal with the given number and hides all the others
	/// </summary>

	private void applyVinals(int number){
	
		// A number outside the array hides every vinal.
		for (int i = 0; i < vinals.Length; i++) {
			if (i == number) {
				vinals [i].SetActive (true);
			} else {
				vinals [i].SetActive (false);
			}
		}
	}

}
