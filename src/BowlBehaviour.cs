/*
 * Shows a bowl's fill level by choosing one of its state sprites, and plays the Splash trigger on
 * lit's Animator for each catch that does not fill the bowl.
 */
using UnityEngine;

public class BowlBehaviour : BaseBowlBehaviour 
{
	public Sprite[] bowlStates;
	public SpriteRenderer fillSprite;

	protected override void Awake()
	{
		base.Awake();
		if (bowlStates != null && bowlStates.Length > 0)
        {
            UpdateSprite();
        }
	}

	protected override void OnFallingObjectAddedToBowl(bool full)
	{
		UpdateSprite();
		if (!full)
		{ 
			lit.GetComponent<Animator>().SetTrigger("Splash"); //in full, different sprite
		}
	}

	protected override void OnClose()
	{
		lit.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
	}

	private void UpdateSprite()
	{
		if (bowlStates != null && bowlStates.Length > 0)
		{
			// With 4 states and 3 per bowl, 2 caught gives floor(0.667 × 3) = 2, and a full bowl
			// reaches the last state.
			float normalizedFilledAmount = (float) AmountInBowl / (float)amountBeforeFull;
			int stateIndex = Mathf.FloorToInt(normalizedFilledAmount * (bowlStates.Length - 1)); //determine state based on how full
			fillSprite.sprite = bowlStates[stateIndex];
		}
	}
}
