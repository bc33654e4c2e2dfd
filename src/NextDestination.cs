/*
 * Switches the goal from the midway checkpoint to the final finish when a Player-tagged collider
 * enters this trigger, repointing the arrow and distance readout at the finish.
 */
using UnityEngine;

public class NextDestination : MonoBehaviour {

    public GameObject midDestination;
    public GameObject finalFinish;
    ArrowDirection mArrowPosition;
    DistanceCalculate mDistanceCalculate;

	void Start () {
	
        // Looked up once here, since the trigger handler relies on both being present.
        mArrowPosition = FindObjectOfType<ArrowDirection>();
        mDistanceCalculate = FindObjectOfType<DistanceCalculate>();
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider car)
    {
        Debug.Log("Trigger Called");
        if (car.transform.CompareTag("Player"))
        {
            finalFinish.SetActive(true);
            transform.GetComponent<MapMarker>().isActive = false;
            this.gameObject.tag = "mid";
            mArrowPosition.Destination = finalFinish;
            mDistanceCalculate.UpdateEndingPoint();
            Destroy(midDestination);
        }
        else
        {
            return;
        }
    }

}
