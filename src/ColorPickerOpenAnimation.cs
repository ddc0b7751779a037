/*
 * Each time the object is enabled, every color button pops in from near-zero scale with an elastic
 * ease, each one starting a little after the one before.
 */
using UnityEngine;

public class ColorPickerOpenAnimation : MonoBehaviour 
{
	static readonly float buttonScaleTime = 0.1f;
	public GameObject[] colorButtons = null;

	public ColorPickerOpenAnimation(){}

	void OnEnable () 
	{
		ScaleButtons();
	}

	void ScaleButtons()
	{
		float scale = 0.00001f;

		for(int i=0; i<colorButtons.Length; i++)
		{
			// Button i waits buttonScaleTime/2 * i seconds, so the third button (i = 2) starts
			// after 0.1 s.
			iTween.ScaleFrom(colorButtons[i], iTween.Hash("scale",new Vector3(scale,scale,scale),"time", buttonScaleTime, "delay", buttonScaleTime/2 * i, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
}
