/*
 * On init, enables oneliners and adds a binoculars target at the actor's use-icon anchor. Picking
 * the item removes the binoculars, destroys the target and starts the binoculars dialog. When that
 * dialog ends, Kosmon gets his dancing loader and the cutscene starts toward the circus scene.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_MadameQ_UseIconBinoculars : StoryBehaviour
{
	protected override bool PreLoadOneliners
	{
		get { return true; }
	}

	protected override void DoInit()
	{
		actorOneliners.enabled = true;
		InitTarget();
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void InitTarget()
	{
		BackpackItemTarget target = gameObject.AddComponent<BackpackItemTarget>();
		target.showIconDistance = 5f;
		target.Init(Actor.Info.UseIconAnchor, ActorId.Binoculars);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
		Destroy(gameObject.GetComponent<BackpackItemTarget>());

		GameController.Story.DialogMan.StartDialog(DialogNames.DA5_UseIconVerrekijker);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.DA5_UseIconVerrekijker)
		{
			return;
		}

		var kosmon = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Kosmon);
		// Compares the loader before writing, so Kosmon's state joins the save request only when
		// it changes.
		if (kosmon.State.Loader != "SBD_Kosmon_Dancing_Loader")
		{
			kosmon.State.Loader = "SBD_Kosmon_Dancing_Loader";
			args.ssr.Add(kosmon.State);
		}

		GameController.Instance.StartGame(GlobalNames.DierieAct5CutsceneName, "navpoint76", GlobalNames.DierieAct3CircusSceneName, true);
	}
}
