/*
 * Paints the car body, shows one vinal, and records both choices in VinalManager's static fields.
 * Start shows the color panel, hides the vinal panel and sets the body to colors[4].
 * ChangeColorNow and applyVinals are the button handlers. showColors and showVinals switch between
 * the two panels, leaving one active and the other hidden.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ColorManager : MonoBehaviour
{
    /// <summary>
    /// Setting its color changes every renderer that shares this material.
    /// </summary>
    public Material carBodyMaterial;
    public Color[] colors;
    public GameObject[] vinals;
    public GameObject ColorHolder;
    public GameObject VinalHolder;

    // Start is called before the first frame update
    void Start()
    {
        VinalHolder.SetActive(false);
        ColorHolder.SetActive(true);

        carBodyMaterial.color = colors[4];

    }
    public void ChangeColorNow(int Number)
    {
        // Only numbers 0 to 5 do anything, so colors needs at least six entries. Any other number
        // leaves both the body color and SELECTED_COLOR unchanged.
        switch (Number)
        {
            case 0:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 1:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 2:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 3:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 4:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 5:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
        }
    }

    public void applyVinals(int number)
    {
        // Example: with four vinals and number 2, only vinals[2] is shown and SELECTED_VINAL
        // becomes 2. A number outside the array hides every vinal and leaves SELECTED_VINAL as it
        // was.
        for (int i = 0; i < vinals.Length; i++)
        {
            if(i == number)
            {
                vinals[i].SetActive(true);
                VinalManager.SELECTED_VINAL = number;
            }
            else
            {
                vinals[i].SetActive(false);
            }
        }
    }

    public void showColors()
    {
        ColorHolder.SetActive(true);
        VinalHolder.SetActive(false);
    }

    public void showVinals()
    {
        VinalHolder.SetActive(true);
        ColorHolder.SetActive(false);
    }

}
