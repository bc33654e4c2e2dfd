using UnityEngine;

public class CubeHitScript : MonoBehaviour
{
    public GameObject cube;
    public GameObject levelCompleteMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Anything entering the trigger ends the level. A timeScale of 0 freezes physics and scaled
    /// time until something resets it.
    /// </summary>
    public void OnTriggerEnter()
    {
        cube.SetActive(false);
        levelCompleteMenu.SetActive(true);
        Time.timeScale = 0;
    }
}
