/*
 * Hides every object, then, when doShow is 1, shows one at random; TriggerParticles plays the
 * particles.
 */
using UnityEngine;


public class TeapotClaw : MonoBehaviour {
	
	public GameObject[] objects;
	public ParticleSystem particles;
	
	void ShowObject (int doShow) {
		foreach (var i in objects) {
			i.SetActive(false);
		}

		if (doShow == 1)
			objects[Random.Range(0, objects.Length)].SetActive(true);
	}

	void TriggerParticles() {
		particles.Play();
	}
}
