using UnityEngine;

public class FadeAnimation : MonoBehaviour {
	Renderer rend;
	float startTime;
	Color effectColor;
	/// <summary>
	/// Components above 1 make the emission brighten by three units per second.
	/// </summary>
	Color changeColor = new Color(3, 3, 3);

	void Start ()
	{
		rend = GetComponent<Renderer>();
		startTime = Time.time;
		effectColor = rend.material.GetColor("_Emission");
	}

	void Update ()
	{
		// Under 0.2 seconds it brightens, 0.2 to 0.4 it dims, then the cycle
		// restarts, so brightness stays within one cycle's range.
		if (Time.time < startTime + 0.2)
		{
			effectColor = effectColor + changeColor * Time.deltaTime;
		}		
		else if (Time.time > startTime + 0.2 && Time.time < startTime + 0.4)
		{
			effectColor = effectColor - changeColor * Time.deltaTime;
		}
		else if (Time.time > startTime + 0.4)
		{
			startTime = Time.time;
		}

		rend.material.SetColor("_Emission", effectColor);
	}
}
