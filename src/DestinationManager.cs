/*
 * Completes the level when an object carrying the configured Tag touches this one. A collision
 * completes it after 0.5 s and a trigger after 1.5 s. On level 5 this waits until
 * CoinCollection.snowmanHitCount is 10; otherwise contact does nothing.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour
{

    private GameManager mGameManager;
    private GameObject finalFinish;
    /// <summary>
    /// Set in the inspector; contact with any other tag is ignored.
    /// </summary>
    public string Tag;
    private PlayerPositionManager mPlayerPositionManager;
    private NextDestination mNextDestination;
    private float finish_Distance;

    void Start()
    {

        mGameManager = FindObjectOfType<GameManager>();
        mPlayerPositionManager = FindObjectOfType<PlayerPositionManager>();
        mNextDestination = FindObjectOfType<NextDestination>();

    }

	// The distance readout is DistanceCalculate's, to the current goal ("xxxx" on level 5).
	void Update () {
		}

	void OnCollisionEnter (Collision col) {
			if (col.gameObject.CompareTag(Tag)) {
				Debug.Log("inside the CollsionEnter"+col.gameObject.name);
				if(PlayerPositionManager.currentLevel == 5){
					if(CoinCollection.snowmanHitCount == 10){
						// Invoke looks up levelCompleteDelay by its string name, so renaming that
						// method silently stops both handlers.
						Invoke("levelCompleteDelay",0.5f);
					}
					else{
						return;
					}
				}else{
				Invoke("levelCompleteDelay",0.5f);
				}
			}
			else{
				return;
			}
		}

	void OnTriggerEnter(Collider col)
	{

			if (col.gameObject.CompareTag(Tag)) {
				Debug.Log("inside the triggerEnter"+col.gameObject.name);
				if(PlayerPositionManager.currentLevel == 5){
					if(CoinCollection.snowmanHitCount == 10){
						Invoke("levelCompleteDelay",1.5f);
					}
					else{
						return;
					}
				}else{
					Invoke("levelCompleteDelay",1.5f);
				}
			}

			else{
				return;
			}
		}
	
		public void levelCompleteDelay(){
			mGameManager.levelComplete();
		}
	
}
