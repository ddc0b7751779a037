/*
 * Decides where Monocle stands for the introduction. Monocle is in the corridor at the intro spawn
 * with the intro behaviour once Kosmon's readyforintromonocle flag is set and IntroSp0rn0s is
 * done, and otherwise at the usual corridor spawn. Once the intro dialog ends and the behaviour
 * has marked NextBehaviour, it queues the RobotsInLove dialog and the in-love loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Monocle_IntroMonocle_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour {
		get {
			// Both conditions are needed. SBD_Monocle_IntroMonocle sets NextBehaviour when its
			// dialog ends.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroMonocle) && Actor.State.CurrentBehaviourState == GlobalNames.NextBehaviour;
		}
	}

	protected override bool ActiveInStory {
		get { return GameController.Story.ActorMan.FindActorByName("Kosmon").State.GetBool("readyforintromonocle") && GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroSp0rn0s); }
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		if (ActiveInStory) {
			// The quest marker is shown only while the intro is still pending, so reloading after
			// the dialog does not bring it back.
			if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroMonocle) && Actor.State.CurrentBehaviourState != GlobalNames.NextBehaviour) {
				Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			}
			
			Actor.State.SpawnPoint = "MonocleIntroMonocle";
			Actor.State.CurrentBehaviour = "SBD_Monocle_IntroMonocle";
		}
		else {
			Actor.State.SpawnPoint = "MonocleActorSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
		StateSaveRequest.SaveState(Actor.State);
	}

	public override void SetNextStoryState ()
	{
		Actor.State.CurrentDialog = DialogNames.RobotsInLove;
		Actor.State.CurrentBehaviourState = string.Empty;
		Actor.State.Loader = "SBD_Monocle_InLove_Loader";
		StateSaveRequest.SaveState(Actor.State); 
	}
}
