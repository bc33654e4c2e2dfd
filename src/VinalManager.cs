using UnityEngine;

public class VinalManager : MonoBehaviour {

	public static int SELECTED_VINAL = 0;
	public static Color SELECTED_COLOR = Color.gray;
	public Material CarBodyMateril;


	public GameObject[] vinals;

	// Use this for initialization
	void Start () {
		// Paints the shared body material in the colour chosen in the garage, gray while none was chosen.
		CarBodyMateril.color= SELECTED_COLOR;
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
