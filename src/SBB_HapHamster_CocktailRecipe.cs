using Lornevel;
using Lornevel.Story;
using UnityEngine;

/**
 * @brief Story behaviour that implements the cocktail recipe found at the haphamster on script node 30
 */
public class SBB_HapHamster_CocktailRecipe : StoryBehaviour
{

    /// <summary>
    /// The recipe dialog highlights Hap until it has been heard once.
    /// </summary>
    protected override void DoInit()
    {
        var dm = GameController.Story.DialogMan;
        if(!dm.IsDialogFinished(DialogNames.BA2_HapHamsterLieflangcocktail))
            Actor.Highlighted = true;
    }

    /**
     * @brief Logic for when a dialog ends
     */
    void OnDialogFinished(DialogMessageArgs args)
    {
        // The listener sees every dialog end in the game, so anything other than this actor's
        // dialog is ignored.
        if (args.dialog != Actor.CurrentDialog)
            return;
		Actor.Highlighted = false;
        // The recipe is given only when missing, which makes repeating the dialog harmless.
        if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RecipeSweetLongCocktail))
        {
	        Actor lieflangRecipe =
		        GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeSweetLongCocktail);
	        lieflangRecipe.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
	        args.ssr.AddCallback((result) =>
	        {
		        // The loader is rechecked after saving, because the loader's ActiveInStory turns
		        // false once this dialog is finished.
		        Actor.ForceLoaderCheck();
	        });
        }
    }

	/// <summary>
	/// Called when the game object is enabled again after being previously disabled
	/// </summary>
	void OnEnable()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	/// <summary>
	/// Called when the game object is disabled
	/// </summary>
	void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
}
