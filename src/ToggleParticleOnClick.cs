/*
 * A pointer click starts the particle system if it is stopped and stops it otherwise, then marks
 * the event used.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ToggleParticleOnClick : MonoBehaviour, IPointerClickHandler {

	public ParticleSystem particles;

	private void OnClick()
	{
		if(!particles.isPlaying) {
			particles.Play();
		}
		else {
			particles.Stop();
		}
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}
}
