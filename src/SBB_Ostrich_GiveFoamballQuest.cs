/*
 * Runs the actor that hands out the RecipeBriBraBread recipe. The actor is highlighted while quest
 * BA4_OstrichFoamEgg is assigned or its current dialog is unfinished, and also whenever dialog
 * BA4_FamilieVanKwakGeeftMissie ends. A click plays the current dialog and, under that same
 * condition, listens for its end. An end past node 16 clears the highlight, stops listening, adds
 * the recipe to the backpack if it is missing and queues ForceLoaderCheck on the save request.
 * Awake and OnDestroy add and remove two listeners that stay for the component's lifetime.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Actor = Lornevel.Story.Actor;

public class SBB_Ostrich_GiveFoamballQuest : StoryBehaviour
{

	#region Event Listeners

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, DialogListenerDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.BA4_OstrichFoamEgg)
		{
			Actor.ForceLoaderCheck();
		}
	}

	private void DialogListenerDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA4_FamilieVanKwakGeeftMissie)
		{
			Actor.Highlighted = true;
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, DialogListenerDialogEnded);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	#endregion Event Listeners

	#region Init	

	protected override void DoInit()
	{
		if (GameController.Story.QuestMan.IsAssigned(QuestId.BA4_OstrichFoamEgg)
			|| !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
		{
			Actor.Highlighted = true;
		}
	}

	#endregion

	protected override void OnClickInRange()
	{
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);

		// This is the same test as in DoInit, so a click on an actor that would not be highlighted
		// starts the dialog without any reward listener.
		if (GameController.Story.QuestMan.IsAssigned(QuestId.BA4_OstrichFoamEgg)
			|| !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
		{
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		}
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		// Ends of other dialogs, or of this dialog at node 16 or below, return early and leave the
		// listener in place; for example, node 16 is ignored and node 17 proceeds.
		if (args.dialog != Actor.CurrentDialog
			|| args.node <= 16)
		{
			return;
		}

		Actor.Highlighted = false;
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		if (!GameController.Story.BackPack.ContainsActor(InstanceIds.RecipeBriBraBread))
		{
			var recipe = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.RecipeBriBraBread);
			recipe.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

			// ForceLoaderCheck is attached as a callback on args.ssr rather than called here, and
			// only when the recipe was added; the loader's IsReadyForNextBehaviour tests for this
			// recipe in the backpack.
			args.ssr.AddCallback((result) => Actor.ForceLoaderCheck());
		}
	}
}
