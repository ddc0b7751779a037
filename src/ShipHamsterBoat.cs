/*
 * Colors a boat's material from the string stored under the actor state key color, and swaps
 * between an active and an inactive boat object. Start applies the color at once, while
 * UpdateColor(false) blends from the material's current color over one second.
 */
using System.Collections;
using UnityEngine;

public class ShipHamsterBoat : MonoBehaviour
{
	private enum ColorsBoat
	{
		Default,
		Blue,
		Red,
		Green
	}

	public const string color = "color";

	[SerializeField]
	private GameObject activeBoat;

	[SerializeField]
	private GameObject nonActiveBoat;

	[SerializeField]
	private MeshRenderer boat;

	private static int colorId = -1;

	private const string ColorIdName = "_Color";

	private const float TimeForColorChange = 1f;

	[SerializeField]
	private Color redColor = Color.red;

	[SerializeField]
	private Color blueColor = Color.blue;

	[SerializeField]
	private Color greenColor = Color.green;

	[SerializeField]
	private Color defaultColor = Color.magenta;

	private ColorsBoat ColorBoat
	{
		get
		{
			// Only red, blue and green are recognised; any other value, or a missing one, maps to
			// Default and shows defaultColor.
			switch (GetComponent<ActorInfo>().Actor.State.GetString("color"))
			{
			case "red":
				return ColorsBoat.Red;
			case "blue":
				return ColorsBoat.Blue;
			case "green":
				return ColorsBoat.Green;
			default:
				return ColorsBoat.Default;
			}
		}
	}

	private Color CurrentColor
	{
		get
		{
			switch (ColorBoat)
			{
			case ColorsBoat.Default:
				return defaultColor;
			case ColorsBoat.Blue:
				return blueColor;
			case ColorsBoat.Red:
				return redColor;
			case ColorsBoat.Green:
				return greenColor;
			default:
				return Color.magenta;
			}
		}
	}

	private void Start()
	{
		colorId = Shader.PropertyToID("_Color");
		UpdateColor(true);
	}

	public void UpdateColor(bool instant)
	{
		if (instant)
		{
			// Renderer.material gives this renderer its own material instance, so other users of
			// the shared material keep their color.
			boat.material.SetColor(colorId, CurrentColor);
		}
		else
		{
			StartCoroutine(UpdateColorOverTime());
		}
	}

	private IEnumerator UpdateColorOverTime()
	{
		Color startColor = boat.material.GetColor(colorId);
		Color wantedColor = CurrentColor;
		float time = 0f;
		// Example: after 0.25 s of frames the color is a quarter of the way to wantedColor. The
		// SetColor after the loop leaves it exactly on the target.
		while (time < 1f)
		{
			time += Time.deltaTime;
			boat.material.SetColor(colorId, Color.Lerp(startColor, wantedColor, time / 1f));
			yield return null;
		}
		boat.material.SetColor(colorId, wantedColor);
	}

	public void ShowBoat(bool active)
	{
		activeBoat.SetActive(active);
		nonActiveBoat.SetActive(!active);
	}
}
