using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Puts Morag in the first-wand-waiting behaviour. It becomes ready as soon as any condition of
/// VA1_HelpMorag is completed, which SBV_Morag_WaitingForWandOne does for either wand.
/// </summary>
public class SBV_Morag_WaitingForWandOne_Loader : StoryBehaviourLoader {

	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA1_HelpMorag);
			return quest.NbCompletedConditions > 0;
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointMorag";
		Actor.State.CurrentDialog = DialogNames.VA1_MoragGeeftMissieKrachten;
		// The behaviour is named by its class name as a string, so renaming that class breaks this
		// link.
		Actor.State.CurrentBehaviour = "SBV_Morag_WaitingForWandOne";
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Morag_WandOneFailed_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
