/*
 * Each frame, sets the first material's _DetailIntensity to the average of two sine waves, at
 * speed and at speed plus flickeringSpeed, each mapped into lowerLimit to upperLimit and divided
 * by 255.
 */
using UnityEngine;

public class GlowingLight : MonoBehaviour {

	public float speed = 3f;
	public float flickeringSpeed = 5f;
	[Range(0, 255)]
	public float upperLimit;
	[Range(0, 255)]
	public float lowerLimit;

	MeshRenderer myRenderer;

	float sinusValue = 0;
	float sinusValueVariation = 0;

	float range;

	void Start()
	{
		myRenderer = this.gameObject.GetComponent<MeshRenderer>();
		range = upperLimit - lowerLimit;

		if(upperLimit < lowerLimit)
			upperLimit = lowerLimit;

		if(speed < 0)
			speed = 0;
	}

	void Update () 
	{
		// get sinus value (main)
		sinusValue = (Mathf.Sin(Time.time * speed) + 1f) * 0.5f;
		// Example: lowerLimit 50 and upperLimit 150 give range 100, so a sine peak of 1 maps to 1
		// * 100 + 50 = 150.
		sinusValue = (sinusValue * range) + lowerLimit;
		// get sinus value (flickering)
		sinusValueVariation = (Mathf.Sin(Time.time * (speed + flickeringSpeed)) + 1f) * 0.5f;
		sinusValueVariation = (sinusValueVariation * range) + lowerLimit;

		// average
		float resultValue = (sinusValue + sinusValueVariation) * 0.5f;

		// set the color of the material tint
		myRenderer.materials[0].SetFloat("_DetailIntensity", resultValue / 255f);
	}
}
