/*
 * When a 3D collider enters the trigger, shows one object and hides another; either one may be
 * left unset.
 */
using UnityEngine;

public class SceneSwitchTrigger : MonoBehaviour {
	public GameObject showScene;
	public GameObject hideScene;

	private void OnTriggerEnter(Collider other){
		if (showScene != null)
			showScene.SetActive (true);
		if (hideScene != null)
			hideScene.SetActive (false);
	}
}
