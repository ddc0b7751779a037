/*
 * While the help-cow quest is incomplete, names the cocktail behaviour and sets the milk-mission
 * dialog as current. Once the quest completes, the behaviour is cleared, and the loader becomes
 * ready for the power food loader.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Klara_UseIconTheetox_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Active and ready are exact opposites on one quest state, so the loader is never both at
	/// once.
	/// </summary>
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpCowKlara); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpCowKlara); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieLand;
		Actor.State.SpawnPoint = "CowKlaraSpawn";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		Actor.State.CurrentBehaviour = "SBQ_Klara_UseIconTheetox";
		Actor.State.CurrentDialog = DialogNames.QA2_KoeKlaraGeeftMissieMelk;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Klara_UseIconPowerFood_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
