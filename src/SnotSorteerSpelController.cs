using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SnotSorteerSpelController : BaseFallingObjectGameController
{
	public TreeBehaviour tree;
	public DropBehaviour drop;

	// The types for this game
	public List<BoogerTypeData> boogerTypes;

	/// <summary>
	/// Copies the serialized types into the base list and hands the drop a reference back to this
	/// controller.
	/// </summary>
	protected void Awake()
	{
		// Register booger types for this game
		FallingObjectTypes = new List<BaseFallingObjectTypeData>(boogerTypes.Count);

		for (int i = 0; i < boogerTypes.Count; i++)
		{
			FallingObjectTypes.Add(boogerTypes[i]);
		}
        
        drop.Controller = this;
	}

	protected override void OnStartGame ()
	{
		// Show picture
		drop.GetComponent<Animator> ().SetBool ("Started", true);
	}

	// Implements abstract method, provides height the drop should be at based on the settings
	protected override float GetHeightForDifficulty(SnotSorterDifficulty difficulty)
	{
		switch (difficulty)
		{
			case SnotSorterDifficulty.Easy:
				return -401f;

			case SnotSorterDifficulty.Medium:
				return -215f;

			case SnotSorterDifficulty.Hard:
				return -67f;

			default:
				Debug.LogErrorFormat("No height for difficulty {0}" ,difficulty);
				return 0;
		}
	}

    // Prepare next booger, in this case: disable it
    protected override void OnPrepareFallingObject(BaseFallingObjectBehaviour booger)
    {
        booger.gameObject.SetActive(false);

        // The base field holds the general type, so it is cast down here to reach the drop colour.
        BoogerTypeData boogerType = booger.BoogerType as BoogerTypeData;

        if (boogerType != null)
        {
            // Update drop visual
            drop.updateColor(boogerType.derivedColor);
        }
        else
        {
            Debug.LogError("Boogerdata is not of the type BoogerTypeData");
        }
	}

	// Implements abstract method, to call when neck should be animated.
	public override void BringFallingObjectToPlayingField()
	{
        // This check is here because this controller uses its own spawn mechanic as part of its animation
	    if (tree != null && GameActive)
	    {
	        tree.spawn();
	    }
	}

    // Called by animation when it's time to bring the booger to the playing field
    public void CreateBooger()
    {
        if (NextBooger != null)
        {
            // Put it in the position
            NextBooger.transform.position = spawn.position;
            NextBooger.transform.rotation = spawn.rotation;

            // Enable it
            NextBooger.gameObject.SetActive(true);

            PrepareNextFallingObject();
        }
    }

	/// <summary>
	/// When a type is removed, the waiting booger is replaced if the drop currently shows that
	/// type's colour. Alpha is forced to 1 before comparing, because the colour comparison includes
	/// alpha.
	/// </summary>
	protected override void OnRemoveFallingObjectType(BaseFallingObjectTypeData boogerData)
	{
		BoogerTypeData boogerType = boogerData as BoogerTypeData;

		if (boogerType != null)
		{
			Color color = boogerType.derivedColor;
			color.a = 1f;

			if (drop.CurrentColor == color)
			{
				NextBooger.DestroyFallingObject();

				PrepareNextFallingObject();
			}
		}
		else
		{
			Debug.LogError("Boogerdata is not of the type BoogerTypeData");
		}
	}

	/// <summary>
	/// Clears the shared jelly sprite materials as the game is torn down.
	/// </summary>
	protected override void OnDestroy() {
		base.OnDestroy();
		UnityJellySprite.ClearMaterials();
	}
}
