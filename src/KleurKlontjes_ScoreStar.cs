/*
 * When enabled after a level ends, the star grows from a tiny scale to full size with a spring
 * tween and spawns particles at its position a quarter second later.
 */
using UnityEngine;
using System.Collections;

public class KleurKlontjes_ScoreStar : MonoBehaviour {

	private KleurKlontjes_Controller controller;

	public GameObject particles;

	// Use this for initialization
	void OnEnable () {
		controller = GameObject.Find("Controller").GetComponent<KleurKlontjes_Controller>();
		// If it is enabled before a level ends, it keeps its laid-out scale.
		if (controller.levelEnded)
		{
			gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

			iTween.ScaleTo(gameObject, iTween.Hash("time", 0.5f, "easetype", "spring", "scale", new Vector3(89.08146f, 89.08146f, 1)));

			StartCoroutine(SpawnParticles(0.25f));

		}
	}

	public IEnumerator SpawnParticles(float delay)
	{
		yield return new WaitForSeconds(delay);
		var part = Instantiate(particles) as GameObject;
		part.transform.position = gameObject.transform.position;

	}
}
