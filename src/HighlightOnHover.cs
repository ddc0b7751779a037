using UnityEngine;

/// <summary>
/// Uses the same fade as HighlightOnDistance, driven by OnHover messages instead of distance.
/// </summary>
public class HighlightOnHover: MonoBehaviour {
	public bool flaring = false;
	public GameObject ObjectToHighlight;
	/// <summary>
	/// The default is black, the same as the unlit color, so nothing visibly changes until this is
	/// set.
	/// </summary>
	public Color HighlightColor = new Color(0.0f,0.0f,0.0f); // How Highlighted it will get
	public float FadeTime = 0.25f;  // Time it takes to transition between the different modes
	public bool SmoothTransition = true; // If this is false, it wont animate, if ignored time will be set to 0 since 0 is instant, its the same thing
	private bool wasHighlighted = false;
	
	void Start () {
		if (ObjectToHighlight == null){
			ObjectToHighlight = gameObject; //If you leave it null, it'll be filled in with the current GameObject
		}
			
		if (flaring){ //If you dont tween then it wont flash up and around the area like a beam
			SmoothTransition = true;	
		}
		
		if (!SmoothTransition){ // This is so you can keep the logic in the same Update() rather then creating an alternative Update Logic when not using Smooth Transitions
			FadeTime = 0;	
		}
	}

    void OnHover (bool isOver) {
        bool highlighted = isOver;
        // Only a change of state starts a tween; repeated calls with the same state do nothing.
        if (highlighted && !wasHighlighted) {
            iTween.ColorTo(
                ObjectToHighlight,
                iTween.Hash("namedcolorvalue", "_Emission", "color", HighlightColor, "time", FadeTime, "oncomplete", "HighLightComplete")
                );
        }

        //if we left the line
        if (!highlighted && wasHighlighted) {
            iTween.ColorTo(
                ObjectToHighlight,
                iTween.Hash("namedcolorvalue", "_Emission", "color", Color.black, "time", FadeTime)
                );
        }
            
        wasHighlighted = highlighted;
    }

    /// Callback from above ColorTo iTween
    void HighLightComplete () {
        // Reached only when ObjectToHighlight is this object, since iTween sends oncomplete to the
        // tweened object.
        if (flaring) {
            iTween.ColorTo(
            ObjectToHighlight,
            iTween.Hash("namedcolorvalue", "_Emission", "color", Color.black, "time", FadeTime)
            );
        }
	}
	
}
