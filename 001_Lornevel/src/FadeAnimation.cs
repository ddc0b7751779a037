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
		// Ranges overlap: under 0.3 seconds it brightens, 0.3 to 0.4 it dims, then the cycle
		// restarts, so brightness creeps up over cycles.
		if (Time.time < startTime + 0.3)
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
