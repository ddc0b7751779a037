/*
 * Loader for Hydira while she waits for the harp. It is active until the harp quest is completed
 * and ready for the act-two loader once the current act is above 1. After completion, scene, spawn
 * point and behaviour are set to empty strings.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_Hydira_WaitingForHarp_Loader : StoryBehaviourLoader 
{
	public SBA_Hydira_WaitingForHarp_Loader ()
	{
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 1;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Hydira_StartAct2_Loader).ToString ();
		}
	}

	override protected bool ActiveInStory {
		get {
			return !QuestMan.IsCompleted (QuestId.AA1_GetHarp);
		}
	}

	public override void SetActiveStoryState ()
	{
		if (ActiveInStory) {
			Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
			Actor.State.SpawnPoint = "HydiraCaveSingingSpawn";

			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			param.OnClickDialog = DialogNames.AA1_HydiraOnClickHarp;
			param.UseIconItem = ActorId.Harp;
			param.OnItemDialog = DialogNames.AA1_HydiraUseIconHarp;
			// Using the harp item completes the GotHarp condition and removes the harp from the
			// backpack.
			param.ActionsOnItem.SetConditionsToComplete (QuestId.AA1_GetHarp, QuestConditions.AA1_GetHarp.GotHarp);
			param.ActionsOnItem.AddItemToRemove (ActorId.Harp);

			// Written last in this branch, so the state names the custom harp behaviour, which
			// derives from DefaultStoryBehaviour.
			Actor.State.CurrentBehaviour = typeof(SBA_Hydira_WaitingForHarp).ToString ();
		} else {
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
