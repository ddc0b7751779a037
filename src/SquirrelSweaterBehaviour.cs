/*
 * Shows the squirrel's sweater and hides its chocolate spots, each through its own call.
 */
using UnityEngine;
using Lornevel.Story;

public class SquirrelSweaterBehaviour : MonoBehaviour {

	public GameObject sweater;
	public GameObject chocolateSpots;

	public void ShowSweater()
	{
		sweater.SetActive(true);
	}

	public void HideChocolateSpots()
	{
		chocolateSpots.SetActive(false);
	}
}
