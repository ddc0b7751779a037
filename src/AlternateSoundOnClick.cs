/*
 * Plays sound1 and sound2 on alternate clicks through the target's AudioSource, with this object
 * as the default target. Start adds an AudioSource if the target lacks one. A missing clip is
 * skipped, but the alternation still advances.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AlternateSoundOnClick : MonoBehaviour, IPointerClickHandler
{
	private bool isDefault = true;
	public GameObject target;
	public AudioClip sound1;
	public AudioClip sound2;

	private GameObject soundObject;
	void Start() 
	{
		if (target == null) {
			soundObject = gameObject;
		} else {
			soundObject = target;
		}

		if (soundObject.GetComponent<AudioSource>() == null)
			soundObject.AddComponent<AudioSource>();
	}
	 
	void OnClick()
	{
		if (isDefault) {
			if (sound1 != null)
				soundObject.GetComponent<AudioSource>().PlayOneShot(sound1);
			isDefault = false;
		} else {
			if (sound2 != null)
                soundObject.GetComponent<AudioSource>().PlayOneShot(sound2);
            isDefault = true;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}
}
