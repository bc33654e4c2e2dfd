/*
 * Shows the distance from the player's car to the current destination of the level being played.
 * Start finds the GameManager, resets the counters and picks the first destination from
 * PlayerPositionManager.currentLevel. That value counts from 0, so level 0 uses Level1. Update
 * writes the rounded distance to the GameManager's text each frame. UpdateEndingPoint moves a
 * level with several destinations on to its next point.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class DistanceCalculate : MonoBehaviour
{

    GameManager mGameManager;
    private float finish_Distance;
    public GameObject Level1;
    public GameObject Level2;
    public GameObject[] Level3;
    public GameObject Level4;
    public GameObject[] Level5;
    public GameObject Level7; 
    public GameObject[] Level8;
    public GameObject[] Level9;
    public GameObject[] Level10;
    /// <summary>
    /// These counters are static, so they survive scene reloads; Start resets them each time the level starts.
    /// </summary>
    static int CountForLevel3 = 0;
    static int CountForLevel5 = 0;
    static int CountForLevel8 = 0;
    static int CountForLevel9= 0;
    static int CountForLevel10 = 0;
    /// <summary>
    /// The point the car's distance is measured against. It stays unset when currentLevel matches
    /// no case in Start.
    /// </summary>
    GameObject endingPoint;
    public GameObject PlayerCar;

    // Start is called before the first frame update
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
        CountForLevel3 = CountForLevel5 = CountForLevel8 = CountForLevel9 = CountForLevel10 = 0;
        // Level index 5 has no destination, so its text is fixed here and Update skips it.
        if(PlayerPositionManager.currentLevel == 5)
        {
            mGameManager.distance_Remaining.text = "xxxx";
        }
        switch (PlayerPositionManager.currentLevel)
        {
            case 0:
                endingPoint = Level1;
                break;
            case 1:
                endingPoint = Level2;
                break;
            case 2:
                endingPoint = Level3[0];
                break;
            case 3:
                endingPoint = Level4;
                break;
            case 4:
                endingPoint = Level5[0];
                break;
            case 6:
                endingPoint = Level7;
                break;
            case 7:
                endingPoint = Level8[0];
                break;
            case 8:
                endingPoint = Level9[0];
                break;
            case 9:
                endingPoint = Level10[0];
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPositionManager.currentLevel != 5) {
            // Example: a car 47.6 units from the destination shows as "48 m".
            finish_Distance = Vector3.Distance(PlayerCar.transform.position, endingPoint.transform.position);
            finish_Distance = Mathf.Abs(finish_Distance);
            mGameManager.distance_Remaining.text = Mathf.Round(finish_Distance).ToString() + " m";
            Debug.Log(finish_Distance);
        }
    }

    /// <summary>
    /// Each call raises the current level's counter and takes the next array entry. For
    /// currentLevel 2, the first call moves from Level3[0] to Level3[1]. Levels without an array
    /// are not changed, and each array must hold a point for every call.
    /// </summary>
    public void UpdateEndingPoint()
    {
        Debug.Log("Destination Updated");
        if (PlayerPositionManager.currentLevel == 2)
        {
            CountForLevel3++;
            endingPoint = Level3[CountForLevel3];
        }
        else if (PlayerPositionManager.currentLevel == 4)
        {
            CountForLevel5++;
            endingPoint = Level5[CountForLevel5];
        }
        else if (PlayerPositionManager.currentLevel == 7)
        {
            CountForLevel8++;
            endingPoint = Level8[CountForLevel8];
        }
        else if (PlayerPositionManager.currentLevel == 8)
        {
            CountForLevel9++;
            endingPoint = Level9[CountForLevel9];
        }
        else if(PlayerPositionManager.currentLevel == 9)
        {
            CountForLevel10++;
            endingPoint = Level10[CountForLevel10];
        }

    }

}
