/*
 * Start plays a looping clip from an AudioSource added to target, or to this object when target is
 * unset. Each pointer click then pauses that source while it plays or resumes it, and consumes the
 * event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ToggleSoundOnClick : MonoBehaviour, IPointerClickHandler {
	public GameObject target;
	public AudioClip sound;
	private GameObject soundObject;
	AudioSource src;

	void Start() {
		if (target == null) {
			soundObject = this.gameObject;
		}
		else {
			soundObject = target;
		}
		
		if(soundObject.GetComponent<AudioSource>()==null) {
			soundObject.AddComponent<AudioSource>();
		}
		src = soundObject.AddComponent<AudioSource>(); 
		src.clip = sound;
		src.loop = true;
		src.Play();
		
	}

	private void OnClick()
	{
		if(!src.isPlaying) {
			src.Play();
		}
		else {
			src.Pause();
		}
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}
}
