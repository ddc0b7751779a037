using System;
using UnityEngine;
using Lornevel;

/// <summary>
/// Fades _Emission toward HighlightColor when the player is near, and back to black when the player
/// leaves. Tweens start only when that state changes.
/// </summary>
public class HighlightOnDistance: MonoBehaviour {
	
	public bool IgnoreHeightDifference; // If you don't want to base your highlights on height difference
	public bool Flaring; // This is If you want to fade it up and then fade it back down, or until its no longer near the player
	public GameObject ObjectToHighlight;
	public float ActivationDistance = 2.0f; //Distance From Object before it Highlights
	public float HeightTreshold  = 1.3f; // If your player is too high above the object it wont highlight either
	public Color HighlightColor = new Color(0.15f,0.15f,0.15f,1); // How Highlighted it will get
	public float FadeTime = 0.25f;  // Time it takes to transition between the different modes
	public bool SmoothTransition = true; // If this is false, it wont animate, if ignored time will be set to 0 since 0 is instant, its the same thing
	private bool wasHighlighted = false;
	
	// Use this for initialization
	void Start () {
		if (ObjectToHighlight == null){
			ObjectToHighlight = gameObject; //If you leave it null, it'll be filled in with the current GameObject
		}
		
		// Without a collider there are no bounds to measure height from, so the height check is
		// turned off.
		if (GetComponent<Collider>() == null){ // This is to prevent errors, and if you dont have a mesh collider to precalculate the height it will be ignored and just used as a per XZ basis thing
			IgnoreHeightDifference = true;	
		}
		
		if (Flaring == true){ //If you dont tween then it wont flash up and around the area like a beam
			SmoothTransition = true;	
		}
		
		if (SmoothTransition == false){ // This is so you can keep the logic in the same Update() rather then creating an alternative Update Logic when not using Smooth Transitions
			FadeTime = 0;	
		}
	}
	
	void LateUpdate () {
		//Start Checks for Highlight On Proximity
		bool highlighted = CheckPlayerDistance();
		//If is touching the line
			if(highlighted && !wasHighlighted){
				// iTween sends oncomplete to the tweened object, so HighLightComplete runs only
				// when ObjectToHighlight carries this component.
				iTween.ColorTo(
				ObjectToHighlight,
				iTween.Hash("namedcolorvalue", "_Emission", "color",HighlightColor,"time",FadeTime,"oncomplete","HighLightComplete")
				);
			}
			
			//if we left the line
			if(!highlighted && wasHighlighted){
			
			iTween.ColorTo(
				ObjectToHighlight,
				iTween.Hash("namedcolorvalue", "_Emission", "color",Color.black,"time",FadeTime)
				);
		}
			
		wasHighlighted = highlighted;
	}
	//End Highlight On Proximity Logic
	
	/// Callback from above ColorTo iTween
	public void HighLightComplete () {
			// With Flaring on, the glow rises and then falls even while the player stays near.
			if(Flaring == true){
				iTween.ColorTo(
				ObjectToHighlight,
				iTween.Hash("namedcolorvalue", "_Emission", "color",Color.black,"time",FadeTime)
				);	
			}
	}
	
	private bool CheckPlayerDistance(){
		// With no player nothing counts as near, so a highlight that is lit fades out on the next
		// frame.
		if(!MonoSingleton<GameController>.Instance.HasPlayer){
			return false;	
		}
		
		Transform Player = MonoSingleton<GameController>.Instance.Player.transform;
		
		// Get Distance on Flat XZ
		if (new Vector2(Player.position.x - transform.position.x, Player.position.z - transform.position.z).magnitude <= ActivationDistance)
			if(IgnoreHeightDifference || Mathf.Abs(Player.position.y - GetComponent<Collider>().bounds.min.y) < HeightTreshold)
			return true;
		return false;
	}
	
}
