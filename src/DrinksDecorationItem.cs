/*
 * Decoration item that can be highlighted on demand and plays an elastic pop on its y scale when
 * placed.
 */
using UnityEngine;
using System.Collections;

public class DrinksDecorationItem : MonoBehaviour
{
	public int prio;

	public Color color;

	public string particles;

	public DrinksMakingStage stage = DrinksMakingStage.PickBottle;

	public float guiScale = 150;

	public float hobbleStartHeight = 0.9f;

	public float reHobbleTreshold = 0.02f;

	public float hobbleTime = 0.5f;

	private bool isHighlighted;

	public bool Highlighted
	{
		get
		{
			return isHighlighted;
		}
		set
		{
			isHighlighted = value;
			
			// The highlighter is added with pulsing off the first time it is needed, and after
			// that it is only enabled or disabled.
			var highlighter = gameObject.GetComponent<ActorHighlight>();
			
			if (highlighter == null)
			{
				highlighter = gameObject.AddComponent<ActorHighlight>();
				highlighter.Pulse = false;
			}
			
			highlighter.enabled = value;
		}
	}

	// Use this for initialization
	void Start ()
	{
		isHighlighted = false;
	}

	// Does a little popping for item placement
	public void Hobble()
	{
		StartCoroutine("DoHobble");
	}

	private IEnumerator DoHobble()
	{
		// Stopping tweens and waiting one frame lets a running pop end before its scale is read.
		iTween.Stop(gameObject);

		yield return null;

		// With a start height of 0.9 and a threshold of 0.02, a y scale under 0.88 means the item
		// is still squashed, so it springs straight back to 1; otherwise it is set to 1 and popped
		// from 0.9.
		if (transform.localScale.y < hobbleStartHeight - reHobbleTreshold)
		{
			iTween.ScaleTo(gameObject, iTween.Hash(
				iTweenX.y, 1f,
				iTweenX.easeType, iTween.EaseType.easeOutElastic,
				iTweenX.time, hobbleTime,
				iTweenX.onComplete, "ResetScale")); 
		}
		else
		{
			// We stop prematurely while still on the move. Reset to full scale.
			transform.localScale = Vector3.one;
			yield return null;

			iTween.ScaleFrom(gameObject, iTween.Hash(
				iTweenX.y, hobbleStartHeight,
				iTweenX.easeType, iTween.EaseType.easeOutElastic,
				iTweenX.time, hobbleTime,
				iTweenX.onComplete, "ResetScale")); 

		}
	}

	/// <summary>
	/// The tweens call this by name through onComplete, so the name must not change.
	/// </summary>
	private void ResetScale()
	{
		transform.localScale = Vector3.one;
	}
}
