/*
 * Starts a new run at level one; clearing hasStarted makes the health script reset lives to three.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class RillendeRidderMainMenu : MonoBehaviour {
	public void StartGame()
	{
		RillendeRidderPlayerBallHealth.hasStarted = false;
		SceneManager.LoadScene ("RillendeRidder_Level1");
	}
}
