/*
 * Lets the player turn Schubert pink with the pink bucket. DoInit fetches the color controller,
 * attaches a BackpackItemTarget for the bucket and triggers the sad animation. When the item is
 * picked, the target is destroyed, the bucket removed and the help condition completed. If a color
 * controller exists, the color turns pink and the portrait property is set. A coroutine then waits
 * out the fade before the rolling animation, the done dialog and a loader check.
 */
using System.Collections;
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Schubert_UseIconPink : StoryBehaviour
{
	static readonly ActorId UseIconItem = ActorId.BucketPink;

	BackpackItemTarget target;
	SchubertColorController colorController;

	protected override void DoInit()
	{
		colorController = gameObject.GetComponent<SchubertColorController>();
		CreateTargetIfNeeded();
		GetComponent<Animator>().SetTrigger("Sad");
	}

	void CreateTargetIfNeeded()
	{
		if (target != null) { return; }
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, UseIconItem);
	}

	protected override void OnClickInRange()
	{
		// Once the help quest is complete, clicks are ignored so the mission dialog does not
		// replay.
		if(GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpSchubert)) { return; }
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
	}

	void OnItemPicked(ItemPickedParams ipp)
	{
		Destroy(target);
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
		GameController.Story.QuestMan.CompleteCondition(QuestId.QA2_HelpSchubert, QuestConditions.QA2_HelpSchubert.HelpedSchubert, ipp.ssr);

		// Without a color controller the quest progress is still recorded, but the color,
		// portrait, dialog and loader check are skipped.
		if (colorController == null) { return; }
		colorController.ChangeColorToPink();
		Actor.State.SetString(AdditionalActorPortraits.PortraitProperty, "Pink");
		StartCoroutine(StartHappyDialog());
	}

	IEnumerator StartHappyDialog()
	{
		// Waiting the controller's fadeTime lets the pink fade finish before the animation and
		// dialog start.
		yield return new WaitForSeconds(colorController.fadeTime);
		GetComponent<Animator>().SetTrigger("Rolling");
		GameController.Story.DialogMan.StartDialog(DialogNames.QA2_SchubertUseIconRoosDone);
		Actor.ForceLoaderCheck();
	}
}
