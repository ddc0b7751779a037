/*
 * Decides where Kosmon stands and which behaviour he runs while the Kosmon introduction is
 * current, and hands him on to the monocle introduction once it is done. ActiveInStory depends on
 * the telepolser-rooms dialog being finished. SetActiveStoryState places him in Biblia with the
 * intro behaviour, or back in Initia with no behaviour, and then saves his state.
 * SetNextStoryState points his state at the IntroMonocle dialog and its loader and saves again.
 */
using UnityEngine;

public class SBD_Kosmon_IntroKosmon_Loader : StoryBehaviourLoader
{
	//---------------------------------------------------------
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Readiness needs three things: both intro dialogs finished and the behaviour having
			// written NextBehaviour into the actor state. If any one is missing, the loader keeps
			// waiting.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroKosmon) 
				&& Actor.State.CurrentBehaviourState == GlobalNames.NextBehaviour
				&& GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroSp0rn0s);
		}
	}

	//---------------------------------------------------------
	// The condition under which this behaviour becomes active
	//---------------------------------------------------------
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroTelepolserRoomsAndSp0rn0s);
		}	
	}

	public override void SetActiveStoryState()
	{
		if(ActiveInStory)
		{
			// The quest-target icon is set only while the behaviour has not finished. Once
			// NextBehaviour is recorded, reloading leaves the saved quest status as it is.
			if(Actor.State.CurrentBehaviourState != GlobalNames.NextBehaviour)
			{
				Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			}
			Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
			Actor.State.SpawnPoint = "spawn_npc";
			Actor.State.CurrentBehaviour = "SBD_Kosmon_IntroKosmon";
		}
		else
		{
			Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
			Actor.State.SpawnPoint = "KosmonFamousGrandfatherSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}

		// Both branches end in the same save, so the chosen scene, spawn and behaviour are stored
		// whichever branch ran.
		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}

	public override void SetNextStoryState()
	{
		Actor.State.CurrentDialog = "IntroMonocle";
		// Clearing the behaviour state means the next loader's NextBehaviour check starts out
		// false.
		Actor.State.CurrentBehaviourState = string.Empty;
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
		Actor.State.Loader = "SBD_Kosmon_IntroMonocle_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
