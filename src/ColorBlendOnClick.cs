/*
 * On each click of this object, tweens targetObject's colour over blendTime seconds, alternating
 * between targetColor and the colour it had at Start.
 */
using Lornevel;
using UnityEngine;

public class ColorBlendOnClick : MonoBehaviour {

    public Color targetColor;
    public GameObject targetObject;
    private Color startColor;
    private bool clicked = false;
    public float blendTime = 1.0f;

	void Start () {
        // Read only once, so colour changes made later by other code are not what a second click
        // returns to.
        startColor = targetObject.GetComponent<Renderer>().material.GetColor("_Color");
	}

    void OnMouseDown() {

        
        if (clicked == false) {
            iTween.ColorTo(targetObject, iTween.Hash("color", targetColor, "time", blendTime));
            clicked = true;
        } else if (clicked == true) {
            iTween.ColorTo(targetObject, iTween.Hash("color", startColor, "time", blendTime));
            clicked = false;
        }
        
    }
}
