/*
 * Holds per-level click thresholds for star rating and tells the controller the level started.
 */
using UnityEngine;

public class KleurKlontjes_LevelInfo : MonoBehaviour
{
	public int bestScore;

	public int mediumScore;

	public int lowScore;
	
	void Start()
	{
		GameObject.Find("Controller").GetComponent<KleurKlontjes_Controller>().StartLevel();
	}
}
