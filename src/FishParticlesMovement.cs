/*
 * Moves this object around the "Fish Path" iTween path in an endless linear loop of 40 seconds per
 * lap, facing along the path.
 */
using UnityEngine;

public class FishParticlesMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash(
		"path", iTweenPath.GetPath("Fish Path"), 
		"loopType", "loop",
		"orientToPath", true,
		"time", 40,
		"easeType", iTween.EaseType.linear));
	}

}
