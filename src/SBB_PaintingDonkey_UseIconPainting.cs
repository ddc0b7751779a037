/*
 * Turns this actor into a drop target for backpack items that start the drawing game. DoInit
 * highlights it until dialog BA4_SchildersezelPapier has finished and adds a BackpackItemTarget
 * whose accepted items depend on the act; a click replays that dialog, and its end clears the
 * highlight. OnItemPicked reads a drawing base id and work index from the picked item's
 * WrappingPaper or SearchMessage component. It packs them with the item id into a new
 * DrawGameParams and starts the drawing game at spawn point SpawnName in the current scene.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Actor = Lornevel.Story.Actor;
using Object = UnityEngine.Object;

public class SBB_PaintingDonkey_UseIconPainting : StoryBehaviour
{
	/// <summary>
	/// This is set by AddUseIcon each time DoInit runs.
	/// </summary>
	private BackpackItemTarget target;

	/// <summary>
	/// The spawn point name is passed to StartGame for both kinds of picked item.
	/// </summary>
	private static readonly string SpawnName = "SpawnAfterDrawgame";

	#region Init

	protected override void DoInit()
	{
		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchildersezelPapier))
		{ 
			Actor.Highlighted = true;
		}

		AddUseIcon();
	}

	#endregion

	protected override void OnClickInRange()
	{
			GameController.Story.DialogMan.StartDialog(DialogNames.BA4_SchildersezelPapier);
	}

	#region Subscriptions

	/// <summary>
	/// Listening follows enable and disable rather than a click, so the highlight clears whenever
	/// BA4_SchildersezelPapier ends while this component is enabled, whoever started it.
	/// </summary>
	private void OnEnable()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	#endregion

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA4_SchildersezelPapier)
		{
			Actor.Highlighted = false;
		}
	}

	private void AddUseIcon()
	{
		target = gameObject.AddComponent<BackpackItemTarget>();

		// From act 5 on, only ActorId.SearchMessage is accepted; up to act 4, any of the four
		// wrapping-paper ids is accepted.
		if (GameController.Story.CurrentAct > 4)
		{
			target.Init(Info.UseIconAnchor, ActorId.SearchMessage);
		}
		else
		{
			var ids = new[]
			{
				ActorId.WrappingPaper0,
				ActorId.WrappingPaper4,
				ActorId.WrappingPaper6,
				ActorId.WrappingPaper8
			};

			target.Init(Info.UseIconAnchor, ids);
		}

	}

	private void OnItemPicked(ItemPickedParams pickResult)
	{
		// Anything not recognised as wrapping paper is treated as a search message; if it has no
		// SearchMessage component, the pick does nothing.
		if (WrappingPaper.IsWrappingPaper(pickResult.pickedItem))
		{
			var wrappingPaper = pickResult.pickedItem.ActorInstance.GetComponent<WrappingPaper>();

			var drawGameParams = ScriptableObject.CreateInstance<DrawGameParams>();
			drawGameParams.ImageId = wrappingPaper.DrawingBaseID;
			drawGameParams.WorkIndex = wrappingPaper.DrawingWorkIndex;
			drawGameParams.ActorId = pickResult.pickedItem.Id;

			GameController.Instance.StartGame(GlobalNames.GameDrawName, SpawnName, GameController.Instance.CurrentScene, true, drawGameParams);
		}
		else
		{
			var message = pickResult.pickedItem.ActorInstance.GetComponent<SearchMessage>();

			if (message == null)
			{
				return;
			}

			var drawGameParams = ScriptableObject.CreateInstance<DrawGameParams>();
			drawGameParams.ImageId = message.DrawingBaseID;
			drawGameParams.WorkIndex = message.DrawingWorkIndex;
			drawGameParams.ActorId = pickResult.pickedItem.Id;

			GameController.Instance.StartGame(GlobalNames.GameDrawName, SpawnName, GameController.Instance.CurrentScene, true, drawGameParams);
		}
	}
}
