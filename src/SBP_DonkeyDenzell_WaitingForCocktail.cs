/*
 * Judges a cocktail used on the donkey by its decorations and answers with a dialog. A cocktail
 * carrying every needed decoration starts the accepting dialog and is kept until that dialog ends;
 * then the cocktail condition is completed and the item leaves the backpack. Any other cocktail
 * gets a feedback dialog. Each dialog end heard by the listener forces a loader check.
 */
using System;
using System.Collections.Generic;
using Lornevel.Story;
using UnityEngine;
using Lornevel;

public class SBP_DonkeyDenzell_WaitingForCocktail : DefaultStoryBehaviour {

	/// <summary>
	/// Ids that must all appear among the cocktail's decorations; extra decorations don't matter.
	/// </summary>
	private static readonly string[] neededCocktailDecos = new string[]{ "Celery", "PlanetapianApples", "orange" };

	private Actor _givenCocktail;

	protected override void OnDestroy () {
		base.OnDestroy ();
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnCocktailDialogFinished);
	}

	protected override void AfterItemPickedActions (StateSaveRequest ssr, ItemPickedParams ipp) {
		var decoIds = new List<string>();
		var cocktailData = ipp.pickedItem.State.GetObject("cocktaildata");
		var decos = cocktailData.GetArray("deco");
		// A cocktail with no deco array gives an empty list and so fails the check below.
		if (decos != null) {
			for (int i = 0; i < decos.Length; i++) {
				JSONObject deco = decos[i].Obj;
				decoIds.Add(deco.GetString("id"));
			}
		}
		bool isGoodEnough = true;
		for(int i = 0; i < neededCocktailDecos.Length; i++) {
			if (!decoIds.Contains(neededCocktailDecos[i])){
				isGoodEnough = false;
				break;
			}
		}

		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnCocktailDialogFinished);
		if (isGoodEnough) {
			_givenCocktail = ipp.pickedItem;
			GameController.Story.DialogMan.StartDialog(DialogNames.PA2_DonkeyDenzellUseIconJangwaCocktail);
		} else {
			GameController.Story.DialogMan.StartDialog(DialogNames.PA2_DonkeyDenzellFeedbackJangwaCocktail);
		}
	}

	private void OnCocktailDialogFinished(DialogMessageArgs args){
		if(args.dialog == DialogNames.PA2_DonkeyDenzellUseIconJangwaCocktail){
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnCocktailDialogFinished);
			
			GameController.Story.QuestMan.CompleteCondition(QuestId.PA2_MakeJangwaCocktailDenzell, QuestConditions.PA2_MakeJangwaCocktailDenzell.Cocktail, args.ssr);
			GameController.Story.BackPack.Remove(_givenCocktail.Id, args.ssr);
		}
		Actor.ForceLoaderCheck();
	}
}
