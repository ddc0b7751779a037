/*
 * Pulses the alpha of the renderer's material color by averaging two sine waves of different
 * speeds, with the limits given on a 0–255 scale. The color read on enable is restored on disable.
 */
using UnityEngine;

public class AlphaGlowing : MonoBehaviour {
	
	[Range(0,255)]
	public float upperLimit;

	[Range(0,255)]
	public float lowerLimit;

    private Color currentColor;
	private float sinusValue;
	private float sinusValueVariation;
	private float range;
	private Color startColor;
	private Renderer myRenderer;

	public float speed = 3;
	public float flickeringSpeed =5;

	void Awake()
	{
		myRenderer = GetComponent<Renderer>();
		range = upperLimit - lowerLimit;
		if(upperLimit < lowerLimit)
		{
			upperLimit = lowerLimit;
		}
		if(speed < 0)
		{
			speed =0;
		}
	}

	void OnEnable()
	{
		startColor = currentColor = myRenderer.material.GetColor("_Color");	
	}

	void OnDisable ()
	{
		myRenderer.material.color = startColor;
	}

	void Update () {
		
		// The sine is mapped from -1..1 to 0..1 and then to lowerLimit..upperLimit. For example,
		// limits 50 and 200 give alpha between 50/255 ≈ 0.20 and 200/255 ≈ 0.78.
		sinusValue = (Mathf.Sin(Time.time * speed) + 1) * 0.5f; 
		sinusValue = sinusValue * range + lowerLimit;
		// The second wave runs faster by flickeringSpeed, and averaging the two adds a flicker on
		// top of the slow pulse.
		sinusValueVariation = (Mathf.Sin(Time.time * (speed + flickeringSpeed)) + 1) * 0.5f;
		sinusValueVariation = sinusValueVariation * range + lowerLimit; 
		float lerpFactor = (sinusValue + sinusValueVariation) * 0.5f;
		currentColor.a = lerpFactor / 255.0f;	
		myRenderer.material.color = currentColor;
	}

	public void SetLimits(float newLowerLimit, float newUpperLimit) 
	{
		lowerLimit = newLowerLimit;
		upperLimit = newUpperLimit;
		range = upperLimit - lowerLimit;
		if(upperLimit < lowerLimit) 
		{
			upperLimit = lowerLimit;
		}
	}
}
