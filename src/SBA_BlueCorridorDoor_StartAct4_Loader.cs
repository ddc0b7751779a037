/*
 * Holds the blue corridor door inert until the snowmen introduction dialog has finished. A
 * dialog-ended listener, added in Awake and removed in OnDestroy, requests a loader check when
 * that dialog ends.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BlueCorridorDoor_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_BlueCorridorDoor_CanBeOpened_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SikkiSnowmenIntroduction); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "BlueCorridorDoorSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA4_SikkiSnowmenIntroduction)
		{
			// Checking right away lets the now-finished dialog satisfy IsReadyForNextBehaviour
			// without waiting for another trigger.
			Actor.ForceLoaderCheck();
		}
	}
}
