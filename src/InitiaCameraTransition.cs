/*
 * Eases the player camera's distance, height and, optionally, max distance toward target values
 * while the player is inside an area. When the player leaves, they ease back to the values
 * recorded at startup. Start waits for the player, then records the camera's original settings.
 * Each change runs as an iTween ValueTo whose per-frame updates call the change methods on this
 * object, which write into the camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel;

public class InitiaCameraTransition : MonoBehaviour
{
	public float transitionTime = 2;
	public float targetHeight;
	public float targetDistance;
	public float targetMaxDistance;
	private SPPlayerCamera gamecam;
	
	private float height = 0f;
	private float distance = 0f;
	private float maxDistance = 0f;

	IEnumerator Start ()
	{
		while (!MonoSingleton<GameController>.Instance.HasPlayer) {
			yield return null;
		}
		// The cast requires the player camera to be an SPPlayerCamera.
		gamecam = (SPPlayerCamera) MonoSingleton<GameController>.Instance.PlayerCamera;
		height = gamecam.height;
		distance = gamecam.distance;
		maxDistance = gamecam.maxDistance;
		
	}

	void OnAreaTriggerEnter (Collider other)
	{
		if (other.gameObject != MonoSingleton<GameController>.Instance.Player) {
			return;
		}
		// Each tween starts from the camera's current value, so leaving partway through a
		// transition eases back from wherever the camera has got to.
		iTween.ValueTo (gamecam.gameObject, iTween.Hash ("from", gamecam.distance, "to", targetDistance, "time", transitionTime, "onupdate", "changeDistance", "onupdatetarget", gameObject));
		iTween.ValueTo (gamecam.gameObject, iTween.Hash ("from", gamecam.height, "to", targetHeight, "time", transitionTime, "onupdate", "changeHeight", "onupdatetarget", gameObject));
		// A targetMaxDistance of 0 means max distance is left untouched, both on entering and on
		// leaving.
		if (targetMaxDistance == 0) return;
		iTween.ValueTo (gamecam.gameObject, iTween.Hash ("from", gamecam.maxDistance, "to", targetMaxDistance, "time", transitionTime, "onupdate", "changeMaxDistance", "onupdatetarget", gameObject));

	}

	void OnAreaTriggerExit (Collider other)
	{
		if (other.gameObject != MonoSingleton<GameController>.Instance.Player) {
			return;
		}
		iTween.ValueTo(gamecam.gameObject, iTween.Hash("from", gamecam.distance, "to", distance, "time", transitionTime, "onupdate", "changeDistance", "onupdatetarget", gameObject));
		iTween.ValueTo(gamecam.gameObject, iTween.Hash("from", gamecam.height, "to", height, "time", transitionTime, "onupdate", "changeHeight", "onupdatetarget", gameObject));
		if (targetMaxDistance == 0) return;
		iTween.ValueTo (gamecam.gameObject, iTween.Hash ("from", gamecam.maxDistance, "to", maxDistance, "time", transitionTime, "onupdate", "changeMaxDistance", "onupdatetarget", gameObject));
	}
	
	void changeDistance(float dist)
	{
		gamecam.distance = dist;	
	}

	void changeMaxDistance (float dist)
	{
		gamecam.maxDistance = dist;
	}
	
	void changeHeight(float h)
	{
		gamecam.height = h;
	}
	
}
