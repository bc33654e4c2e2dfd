/*
 * Keeps ten items, five colors and five vinals, locked or unlocked from flags saved in
 * PlayerPrefs, and lets a rewarded ad unlock one. Awake reads the flags, and Start copies them
 * into one array in button order and calls lockUnlock to set the buttons. watchAdToUnlock opens
 * the dialog and remembers which key to unlock. When an ad from watchAd is watched to its end,
 * that key is saved as 1 and Awake and Start run again, so the buttons refresh.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class ColorLockManager : MonoBehaviour
{

    /// <summary>
    /// PlayerPrefs key of the item waiting on an ad. It is set by watchAdToUnlock and written by
    /// unlockColorAndVinal, so the dialog must be opened through watchAdToUnlock first.
    /// </summary>
    string saveThisPrefs;
    /// <summary>
    /// Buttons in the same order as ColorsAndVinal: indexes 0 to 4 are colors and 5 to 9 are
    /// vinals, so this array needs at least ten entries.
    /// </summary>
    public GameObject[] colorBTN;
    public GameObject watchAdDailog;

    int colorOne;
    int colorTwo;
    int colorThree;
    int colorFour;
    int colorFive;

    int vinalOne;
    int vinalTwo;
    int vinalThree;
    int vinalFour;
    int vinalFive;
    int[] ColorsAndVinal = new int[10];

    private void Awake()
    {
        watchAdDailog.SetActive(false);

        // GetInt returns 0 for a key that was never saved, so every item starts out locked.
        colorOne = PlayerPrefs.GetInt("colorOne");
        colorTwo = PlayerPrefs.GetInt("colorTwo");
        colorThree = PlayerPrefs.GetInt("colorThree");
        colorFour = PlayerPrefs.GetInt("colorFour");
        colorFive = PlayerPrefs.GetInt("colorFive");

        vinalOne = PlayerPrefs.GetInt("vinalOne");
        vinalTwo = PlayerPrefs.GetInt("vinalTwo");
        vinalThree = PlayerPrefs.GetInt("vinalThree");
        vinalFour = PlayerPrefs.GetInt("vinalFour");
        vinalFive = PlayerPrefs.GetInt("vinalFive");
    }

    // Start is called before the first frame update
    void Start()
    {
        ColorsAndVinal[0] = colorOne;
        ColorsAndVinal[1] = colorTwo;
        ColorsAndVinal[2] = colorThree;
        ColorsAndVinal[3] = colorFour;
        ColorsAndVinal[4] = colorFive;

        ColorsAndVinal[5] = vinalOne;
        ColorsAndVinal[6] = vinalTwo;
        ColorsAndVinal[7] = vinalThree;
        ColorsAndVinal[8] = vinalFour;
        ColorsAndVinal[9] = vinalFive;

        lockUnlock();
    }

    void lockUnlock()
    {
        //Iterate through all the locks and update the buttons according to the saved value
        for (int i = 0; i < ColorsAndVinal.Length; i++)
        {
            int num = ColorsAndVinal[i];

            // A zero flag locks the item, and any other value counts as unlocked.
            if (num == 0)
            {
                Debug.Log("value of num is now  " + num);

                //Lock the button
                colorBTN[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                Debug.Log("try to get child of " + colorBTN[i].transform.name);
                // The lock icon is taken to be child index 1. Once it is gone the child count
                // drops, and later passes leave the button as it is.
                if (colorBTN[i].transform.childCount>1)
                {
                    //Destroy the lock icon, if the item is unlocked
                    Destroy(colorBTN[i].transform.GetChild(1).gameObject);
                    colorBTN[i].transform.GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    public void watchAdToUnlock(string playerPerfString)
    {
        watchAdDailog.SetActive(true);
        saveThisPrefs = playerPerfString;
    }

    /// <summary>
    /// The dialog's watch button: shows a rewarded ad, and only one watched to its end unlocks the item.
    /// </summary>
    public void watchAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
        {
            if (result == ShowResult.Finished)
                unlockColorAndVinal();
        };
        Advertisement.Show("rewardedVideo", options);
    }

    public void hideWatchAd()
    {
        watchAdDailog.SetActive(false);
    }

    void unlockColorAndVinal()
    {
        PlayerPrefs.SetInt(saveThisPrefs, 1);
        Debug.Log(saveThisPrefs+" is saved with the value of 1");
        // Running Awake again also hides the dialog. Start then rebuilds the array and calls
        // lockUnlock again, so the newly saved flag shows at once.
        Awake();//Update the values
        Start();//Upate the lock

    }
}
