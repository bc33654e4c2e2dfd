/*
 * Pauses the game at start and shows the current level's mission until the OK button unpauses it.
 */
using UnityEngine;
using UnityEngine.UI;
public class ObjectiveScript : MonoBehaviour
{
    public GameObject Obj_Canvas;
    public string[] missions;
    public Text missonTextDisplay;
    void Start()
    {
        Obj_Canvas.SetActive(true);
        Time.timeScale = 0;
        // Only levels 0 to 9 get text, and any other level leaves the display unchanged.
        for (int i = 0; i < 10; i++)
        {
            if (PlayerPositionManager.currentLevel == i)
            {
                missonTextDisplay.text = missions[i];
            }
        }
    }
    void Update()
    {
    }
    public void ButtonOKClicked()
    {
        Obj_Canvas.SetActive(false);
        Time.timeScale = 1;
    }

}
