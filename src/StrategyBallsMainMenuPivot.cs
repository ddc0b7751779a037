/*
 * Turns the object slowly about its Y axis, 10 degrees per second.
 */
using UnityEngine;

public class StrategyBallsMainMenuPivot : MonoBehaviour {

	void Update () {
		transform.Rotate(0, 10 * Time.deltaTime, 0);
	}
}
