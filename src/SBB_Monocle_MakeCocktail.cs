using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/**
* This story behaviour implements MonocleActon at the concerning script node.
* @details It can be clicked and starts a dialog between Hap and Monocle
* (the same as script node 4).
*/
public class SBB_Monocle_MakeCocktail : StoryBehaviour
{
	/// <summary>
	/// The BackpackItemTarget that accepts the cocktail; it is destroyed once a correct cocktail
	/// has been handed over.
	/// </summary>
	BackpackItemTarget target;

    /// <summary>
    /// Any leftover charge module or backpack target from an earlier Monocle behaviour is removed
    /// first. Only then is the cocktail target recreated, and only while the quest is active.
    /// </summary>
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);

        Destroy(GetComponent<MonocleChargeElectronicsModule>());
        Destroy(GetComponent<BackpackItemTarget>());

        if (GameController.Story.QuestMan.IsActive(QuestId.BA2_MakeSweetLongCocktail))
            CreateTarget();
    }

	private void CreateTarget()
	{
		if (target != null)
			return;

		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, ActorId.Cocktail);
	}

	protected override void OnClickInRange()
    {
        // Once the cocktail quest is completed, clicking Monocle starts no dialog.
        if(!GameController.Story.QuestMan.IsCompleted(QuestId.BA2_MakeSweetLongCocktail))
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    /**
     * @brief Logic to handle behaviour when the dialog ends
     */
    void OnDialogFinished(DialogMessageArgs args)
    {
		// Ending the intro dialog assigns the quest and opens the cocktail target straight away,
		// without waiting for a reload.
		if (args.dialog != Actor.CurrentDialog)
			return;

        Actor.Highlighted = false;
		CreateTarget();

        GameController.Story.QuestMan.AssignQuest(QuestId.BA2_MakeSweetLongCocktail, args.ssr);
    }

	/// <summary>
	/// A wrong cocktail only triggers the rejection dialog and stays in the backpack. A correct one
	/// is removed and completes the quest condition.
	/// </summary>
	void OnItemPicked(ItemPickedParams ipp)
	{
		var data = ipp.pickedItem.State.GetObject("cocktaildata");
		if (!MakeSweetLongCocktailMonitor.IsSweetLongCocktail(data))
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.BA2_MonocleUseIconFouteCocktail);
			return;
		}

		GameController.Story.DialogMan.StartDialog(DialogNames.BA2_MonocleUseIconLieflangcocktail);

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

        // The guard avoids completing the same condition twice if the quest already finished.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA2_MakeSweetLongCocktail))
			GameController.Story.QuestMan.CompleteCondition(QuestId.BA2_MakeSweetLongCocktail,
				QuestConditions.BA2_MakeSweetLongCocktail.MadeSweetLongCocktail, ipp.ssr);

		EnableDiscardableByHand(ipp.ssr);

		// Cleanup runs after the save succeeds, so a failed save leaves the target in place for
		// another try. Clearing CurrentDialog then turns Monocle into a one-liner character.
		ipp.ssr.AddCallback(_ =>
		{
			Destroy(target);
			actorOneliners.enabled = true;
			Actor.State.CurrentDialog = string.Empty;
		});
	}

	/// <summary>
	/// Adds each changed state to the given save request, so it is persisted together with the
	/// quest update.
	/// </summary>
	private void EnableDiscardableByHand(StateSaveRequest req)
	{
		// Enable discardability for created cocktail
		if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Cocktail))
		{
			var cocktails = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Cocktail).ToList();
			foreach (var cocktail in cocktails)
			{
				// Only cocktails not yet flagged are added, so unchanged states are not saved
				// again.
				if (!cocktail.State.GetBool("discardbyhandenabled"))
				{
					cocktail.State.SetBool("discardbyhandenabled", true);
					req.Add(cocktail.State);
				}
			}
		}

		// Enable discardability for recipe
		// Somehow it wasn't set as a condition earlier in the process, so I add it here
		if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RecipeSweetLongCocktail))
		{
			var recipe = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.RecipeSweetLongCocktail);
			recipe.State.SetBool("discardbyhandenabled", true);
			req.Add(recipe.State);
		}
	}

	/**
	 * @brief Called when the game object is enabled again after being previously disabled
	 */
	void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

	/*
	 * @brief Called when the game object is disabled
	 */
	void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}
}
