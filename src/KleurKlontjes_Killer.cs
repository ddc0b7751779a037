/*
 * Trigger zone that ends a KleurKlontjes level. Red cubes that fall in count toward a win, a green
 * one that falls in fails the level, and every cube that enters is destroyed. Once no blue cubes
 * remain, the level fails three seconds later if any red cube is still out.
 */
using UnityEngine;

public class KleurKlontjes_Killer : MonoBehaviour
{
	private KleurKlontjes_Controller controller;

	private bool noMoreBlues;

	private int framecount = 0;

	private int nbBadCubes = 0;

	void Start() {
		controller = GameObject.Find("Controller").GetComponent<KleurKlontjes_Controller>();

		// The red cubes counted at start are the ones that must all reach this zone to win.
		foreach (KleurKlontjes_2DCube item in FindObjectsOfType<KleurKlontjes_2DCube>()) {
			if (item.colorCubeType == KleurKlontjes_2DCube.ColorCubeType.Red) {
				nbBadCubes++;
			}
		}        
    }

    void Update() {
        if (!noMoreBlues) {
            framecount++;
            // The scan runs on every 30th frame and stops for good once no blue cube is left.
            if (framecount % 30 == 0) { // every 30 frames, check for blue cubes
                int nbOfBlues = 0;
                foreach (KleurKlontjes_2DCube item in FindObjectsOfType<KleurKlontjes_2DCube>()) {
                    if (item.colorCubeType == KleurKlontjes_2DCube.ColorCubeType.Blue) {
                        nbOfBlues++;
                    }
                }
                if (nbOfBlues == 0) {
                    noMoreBlues = true;
                    Invoke("CheckFail", 3);
                }
            }
        }
    }

    void CheckFail() {
        if (nbBadCubes > 0) {
	        controller.Fail();
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        var cube = other.GetComponent<KleurKlontjes_2DCube>();
        if (cube != null) {
            // Checking levelEnded keeps cubes that arrive after a win or fail from ending the
            // level again.
            if (cube.colorCubeType == KleurKlontjes_2DCube.ColorCubeType.Green && !controller.levelEnded) {
                noMoreBlues = true;
                Invoke("DoFail", 0);
            }
            if (cube.colorCubeType == KleurKlontjes_2DCube.ColorCubeType.Red && !controller.levelEnded) {
                nbBadCubes--;
                if (nbBadCubes == 0) {
                    Invoke("DoWin", 0);
                }
            }
            Destroy(other.gameObject);
        }        
    }

    void DoWin() {
        controller.Win();
    }

    void DoFail() {
        controller.Fail();
    }
}
