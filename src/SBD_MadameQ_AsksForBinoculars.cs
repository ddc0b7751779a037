/*
 * MadameQ asks for binoculars. Init disables oneliners, highlights her until the request dialog
 * has finished, and adds a binoculars target if the photo dialog has finished. When the request
 * dialog ends, the highlight is removed and she teleports unless the photo dialog is already done.
 * When the binoculars dialog ends, Kosmon is switched to his dancing loader, the cutscene starts
 * and the request dialog is recorded as finished in the same save request. The dialog listener
 * lives from Awake to OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_MadameQ_AsksForBinoculars : StoryBehaviour
{
	/// <summary>
	/// Set by Teleport and only read by OnClickInRange; nothing here sets it back to false.
	/// </summary>
	private bool teleporting = false;

	protected override bool PreLoadOneliners
	{
		get { return true; }
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	protected override void DoInit()
	{
		actorOneliners.enabled = false;

		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_MQStrengEnVraagVerrekijker))
		{
			Actor.Highlighted = true;
		}

		if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_UseIconFoto))
		{
			InitTarget();
		}
	}

	private void InitTarget()
	{
		BackpackItemTarget target = gameObject.AddComponent<BackpackItemTarget>();
		target.showIconDistance = 5f;
		target.Init(gameObject.FindChild(Actor.Info.useIconAnchorName).transform, ActorId.Binoculars);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
		// The target component is destroyed after the item is removed, so the use icon goes away
		// with it.
		Destroy(gameObject.GetComponent<BackpackItemTarget>());

		GameController.Story.DialogMan.StartDialog(DialogNames.DA5_UseIconVerrekijker);
	}

	protected override void OnClickInRange()
	{
		if(!teleporting)
		{
			// Uses whatever dialog the actor state holds, which the loader sets to the request
			// dialog.
			GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
		}
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA5_MQStrengEnVraagVerrekijker)
		{
			Actor.Highlighted = false;

			if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_UseIconFoto))
			{
				Teleport();
			}
		}

		if(args.dialog == DialogNames.DA5_UseIconVerrekijker)
		{
			var kosmon = ActorManager.Instance.FindActorByName("Kosmon");
			// Skips the write when Kosmon already has the dancing loader, so his state is added to
			// the save request only when it changes.
			if(GameController.Story.ActorMan.GetActorByStateId(kosmon.Id).State.Loader != "SBD_Kosmon_Dancing_Loader")
			{
				GameController.Story.ActorMan.GetActorByStateId(kosmon.Id).State.Loader = "SBD_Kosmon_Dancing_Loader";
				args.ssr.Add(GameController.Story.ActorMan.GetActorByStateId(kosmon.Id).State, false);
			}

			GameController.Instance.StartGame(GlobalNames.DierieAct5CutsceneName, "navpoint76", GlobalNames.DierieAct3CircusSceneName, true);

			// The request dialog's "isfinished" flag is set and its state is added to the same
			// save request as Kosmon's.
			var dialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA5_MQStrengEnVraagVerrekijker);
			dialogState.SetBool("isfinished", true);
			args.ssr.Add(dialogState);
		}
	}

	private void Teleport()
	{
		teleporting = true;
		InitiateTeleport();
	}
}
