/*
 * Spins the object about its Y axis at 400 degrees per second.
 */
using UnityEngine;

public class StrategyBallsMainMenuBall : MonoBehaviour {


	void Update() {

		transform.Rotate(0, -400 * Time.deltaTime, 0);
	}
}
