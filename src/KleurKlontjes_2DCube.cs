/*
 * Colored cube in a KleurKlontjes level. At wake-up it picks its sprite from its color. When
 * clicked, only a blue cube reacts: it counts the click with the controller, spawns particles
 * where it stood and destroys itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KleurKlontjes_2DCube : MonoBehaviour, IPointerClickHandler {
	#region Sub members, should'n be here
	[System.Serializable]
	public class ColorCubeTypeData {
		public ColorCubeType colorCubeType;
		public Sprite sprite;
	}
	#endregion Sub members, should'n be here 	
	public enum ColorCubeType {
		Red,
		Blue,
		Green
	}
	public ColorCubeType colorCubeType;
	public SpriteRenderer spriteRenderer;
	public GameObject particles;
	private KleurKlontjes_Controller controller;

	void Awake() {
		// Needs a scene object named "Controller" that carries the controller component.
		controller = GameObject.Find("Controller").GetComponent<KleurKlontjes_Controller>();
        // Without an assigned sprite renderer, no sprite is set.
        if (spriteRenderer != null) {
            if (colorCubeType == ColorCubeType.Red) {
                spriteRenderer.sprite = redSprite;
            }
            if (colorCubeType == ColorCubeType.Green) {
                spriteRenderer.sprite = greenSprite;
            }
            if (colorCubeType == ColorCubeType.Blue) {
                spriteRenderer.sprite = blueSprite;
            }
        }
	}

	public Sprite blueSprite;

	public Sprite redSprite;

	public Sprite greenSprite;

	public void OnPointerClick (PointerEventData eventData) {
		// Red and green cubes ignore clicks; each blue click raises the count used to rate stars.
		if(colorCubeType == ColorCubeType.Blue) { 
			controller.nrOfClicks++;
            if (particles != null) { 
                var go = GameObject.Instantiate(particles) as GameObject;
                go.transform.position = gameObject.transform.position;            
            }

			Destroy(gameObject); 
		}              
	}

}
