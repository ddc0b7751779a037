/*
 * Custom behaviour for the cow that takes a cocktail from the backpack and checks its decorations.
 * DoInit attaches a BackpackItemTarget for the cocktail at the use-icon anchor, and a click starts
 * the actor's current dialog. When an item is picked, the decoration ids stored in the cocktail's
 * state are compared with four required ids. If all are present, the target is destroyed, the
 * cocktail removed, the help condition completed and the power food quest assigned on one save
 * request, and then the follow-up dialog starts. Otherwise the wrong-cocktail dialog plays.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Klara_UseIconTheetox : StoryBehaviour
{
	/// <summary>
	/// Extra decorations beyond these four do not fail the check; only a missing one does.
	/// </summary>
	static readonly string[] neededCocktailDecos = new string[] { "lemon", "cucumber", "cinnamonStick", "mint" };
	static readonly ActorId UseIconItem = ActorId.Cocktail;
	/// <summary>
	/// Deferred LINQ query: it is enumerated again for each needed decoration tested by Contains
	/// inside All.
	/// </summary>
	IEnumerable<string> pickedCocktailDecorations;

	BackpackItemTarget target;

	protected override void DoInit()
	{
		CreateTargetIfNeeded();
	}

	void CreateTargetIfNeeded()
	{
		// Keeps repeated calls from adding a second target to the same object.
		if (target != null) { return; }
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, UseIconItem);
	}

	protected override void OnClickInRange()
	{
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
	}

	void OnItemPicked(ItemPickedParams ipp)
	{
		// Get name of all the decorations on the cocktail that the player had in his hand.
		pickedCocktailDecorations = ipp.pickedItem.State.GetObject("cocktaildata").GetArray("deco").Select(deco => deco.Obj.GetString("id"));

		// Check if the cocktail contains all the needed decorations.
		if (neededCocktailDecos.All(neededDeco => pickedCocktailDecorations.Contains(neededDeco)))
		{
			Destroy(target);
			GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
			GameController.Story.QuestMan.CompleteCondition(QuestId.QA2_HelpCowKlara, QuestConditions.QA2_HelpCowKlara.HelpedCowKlara, ipp.ssr);
			GameController.Story.QuestMan.AssignQuest(QuestId.QA2_MakePowerFood, ipp.ssr);
			GameController.Story.DialogMan.StartDialog(DialogNames.QA2_KoeKlaraUseIconKleurEnMissie);
		}
		else
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.QA2_KoeKlaraWrongCocktail);
		}
	}
}
