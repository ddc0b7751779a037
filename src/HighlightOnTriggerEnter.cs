/*
 * Fades the target's _Emission color up to HighlightColor when any collider enters this trigger,
 * and back down to black when one leaves, each over FadeTime seconds through iTween.
 */
using UnityEngine;

public class HighlightOnTriggerEnter: MonoBehaviour {
	public GameObject ObjectToHighlight;
	public Color HighlightColor = new Color(0.15f,0.15f,0.15f,1);
	public float FadeTime = 0.25f;

    void OnTriggerEnter () {
        //If is touching the line
        iTween.ColorTo(
            ObjectToHighlight,
            iTween.Hash("namedcolorvalue", "_Emission", "color", HighlightColor, "time", FadeTime, "oncomplete", "HighlightComplete")
        );
    }
	
	void OnTriggerExit () {
		//if we left the line
		
		iTween.ColorTo(
				ObjectToHighlight,
				iTween.Hash("namedcolorvalue", "_Emission", "color",Color.black,"time",FadeTime)
				);
	}
}
