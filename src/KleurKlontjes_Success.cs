/*
 * When the success panel is enabled, hides all three stars and then shows the stars earned for the
 * finished level.
 */
using UnityEngine;
using System.Collections;

public class KleurKlontjes_Success : MonoBehaviour {

	private KleurKlontjes_Controller controller;

	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;

	// Use this for initialization
	void OnEnable () {
		controller = GameObject.Find("Controller").GetComponent<KleurKlontjes_Controller>();

		Star1.SetActive(false);
		Star2.SetActive(false);
		Star3.SetActive(false);
		if (controller.levelEnded)
		{
			int starAmount = controller.getLevelScore();
			// Star i appears after i times 0.25 seconds, so three stars appear at 0, 0.25 and 0.5
			// seconds; a score above 3 shows no extra star.
			for(int i = 0; i < starAmount; i++)
			{
				if(i == 0){
					StartCoroutine(ShowStar(Star1, i));
				}
				if(i == 1){
					StartCoroutine(ShowStar(Star2, i));
				}
				if(i == 2){
					StartCoroutine(ShowStar(Star3, i));
				}
			}
		}
	}

	public IEnumerator ShowStar(GameObject Star, int delay)
	{
		yield return new WaitForSeconds(delay * 0.25f);
		Star.SetActive(true);
	}
}
