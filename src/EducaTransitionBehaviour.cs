/*
 * A click within `activationDist` of the player, on the first time only, does two things. It
 * tweens the fog start distance from its value captured in Start to -40 over `transitionTime`
 * seconds, and it plays the projector screen's ScreenDown clip.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel.UI;
using Lornevel;

public class EducaTransitionBehaviour : MonoBehaviour, IPointerClickHandler {

	public GameObject ProjectorScreen;
	private bool isActivated = false;

	public AnimationClip ScreenDown;
	public AnimationClip ScreenUp;

	private float fogStartLight;
	private float fogStartDark =-40f;
   
	public float transitionTime = 8f;
    public float activationDist = 8f;

	void Start(){
		fogStartLight= RenderSettings.fogStartDistance;
	}
	
	void OnClick() {
		if(!isActivated && Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) < activationDist){
			iTween.ValueTo(gameObject, iTween.Hash( "from", fogStartLight, "to", fogStartDark, "onupdate", "OnFogUpdate", "time", transitionTime));
			// `isActivated` is never cleared, so later clicks do nothing.
			isActivated = true;
			ProjectorScreen.GetComponent<Animation>().Play(ScreenDown.name);
		}
	}
	
	/// <summary>
	/// iTween calls this by name on each tween step with the current interpolated value.
	/// </summary>
	void OnFogUpdate(float value){
		RenderSettings.fogStartDistance = value;
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		OnClick();
		// The event is marked as used after handling.
		eventData.Use();
	}
}
