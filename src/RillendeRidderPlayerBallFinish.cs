/*
 * When the ball enters the trigger named cave_finish, the fireplace lights, the knight's Finished
 * flag is set and spine movement and ball control stop; BallFinish then shows three effects and
 * two seconds later loads nextLevel. Entering a RillendeRidder_CameraBlocker trigger only stops
 * the spines.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RillendeRidderPlayerBallFinish : MonoBehaviour {
    public GameObject finishEffect;
	public GameObject finishEffect2;
	public GameObject finishEffect3;
	public GameObject Knight;
	public GameObject FirePlaceOn;
	public GameObject FirePlaceOff;

    private float finishTime;
    public GameObject commonPanel;
    public string nextLevel;
    
    // Use this for initialization
    void Start () {
		FirePlaceOn.SetActive(false);
        finishEffect.SetActive (false);
		finishEffect2.SetActive (false);
		finishEffect3.SetActive (false);
    }
    void BallFinish()
    {
 
		finishEffect.SetActive (true);
		finishEffect2.SetActive (true);
		finishEffect3.SetActive (true);
		Invoke ("LoadNextLevel", 2f);
        
    }

	void LoadNextLevel()
	{
        // An empty or null nextLevel marks the last level, which ends the game through
        // commonPanel.
        if (string.IsNullOrEmpty(nextLevel))
        {
            commonPanel.SendMessage("GameOver");
        }
        else
        {
            SceneManager.LoadScene(nextLevel);
        }
	}
    void OnTriggerEnter(Collider other)
    {
		// Both lookups by name run on every trigger entry, so objects named spines_gamera and
		// player_ball must exist in the scene.
		RillendeRidderSpinesMove spines = GameObject.Find ("spines_gamera").GetComponent<RillendeRidderSpinesMove> ();
		RillendeRidderPlayerBallMovement avatar = GameObject.Find ("player_ball").GetComponent<RillendeRidderPlayerBallMovement>();
        if (other.gameObject.name == "cave_finish")
		{	FirePlaceOn.SetActive (true);
			FirePlaceOff.SetActive (false);
			Knight.GetComponent<Animator> ().SetBool("Finished", true);
			spines.enabled = false;
			avatar.enabled = false;
			Invoke ("BallFinish", finishTime);
		}

		if(other.gameObject.tag == "RillendeRidder_CameraBlocker")
		{
			spines.enabled = false;
		}
    }
}
