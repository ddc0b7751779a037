/*
 * Activates Kosmon's dancing behaviour once the binoculars-return quest is completed, placing him
 * at KosmonSpawn in the circus scene. It never reports ready for a next behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBD_Kosmon_Dancing_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		// When inactive, the actor state is left untouched.
		if (!ActiveInStory)
		{
			return;
		}

		Actor.State.CurrentBehaviour = "SBD_Kosmon_Dancing";
		Actor.State.CurrentDialog = string.Empty;
		Actor.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
		Actor.State.SpawnPoint = "KosmonSpawn";
	}

	public override void SetNextStoryState()
	{
		// Clearing the loader and saving ends Kosmon's loader chain.
		Actor.State.Loader = string.Empty;

		StateSaveRequest.SaveState(Actor.State);
	}
}
