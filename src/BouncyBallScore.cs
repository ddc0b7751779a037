/*
 * Shows the score in two text copies and sets a mask's height to show a fill fraction. Extra
 * digits shrink the object and widen the mask inversely, keeping its on-screen width.
 */
using UnityEngine;
using UnityEngine.UI;
using Lornevel;

public class BouncyBallScore : MonoBehaviour
{
	public float heightForEmpty;
	public float heightForFull = 1;

	public Text baseText;
	public Text fillText;

	public RectTransform maskObject;

	public float amountOfNumbersWhoFitOnFullSize = 2.25f;

	private float startWidthMask = 1;

	void Awake()
	{
		startWidthMask = maskObject.sizeDelta.x;
	}

	public void SetScore(int amount)
	{
		string str = amount.ToString();

		// Three digits give 2.25 / 3 = 0.75, so the mask width becomes the start width divided by
		// 0.75.
		float scale = amountOfNumbersWhoFitOnFullSize / str.Length;
		scale = Mathf.Min(scale, 1);

		baseText.text = fillText.text = str;
		transform.localScale = new Vector3(scale, scale, scale);

		Vector2 s = maskObject.sizeDelta;
		s.x = startWidthMask / scale;
		maskObject.sizeDelta = s;
	}

	public void SetFilled(float amount)
	{
		Vector2 s = maskObject.sizeDelta;
		s.y = Mathf.Lerp(heightForEmpty, heightForFull, amount);
		maskObject.sizeDelta = s;
	}
}
