/*
 * Runs the secret-tree behaviour while quest BA3_FindOutSecretLornevelTree is incomplete and the
 * InterviewList actor's check list has ActorId.Kwiet completed; otherwise the behaviour name is
 * empty. Once the quest is completed, the loader is ready, hands the actor to
 * SBB_Schrijfwijze_GiveGnawpaleQuest_Loader and saves the state.
 */
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Schrijfwijze_SecretLornevelTree_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			// The InterviewList actor is looked up again on every read of this property.
			Actor a = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);
			return !GameController.Story.QuestMan.IsCompleted(QuestId.BA3_FindOutSecretLornevelTree) && ActorState.CompletedOnCheckList(a, ActorId.Kwiet);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.BA3_FindOutSecretLornevelTree);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
		Actor.State.SpawnPoint = "Schrijfwijze";
		Actor.State.CurrentDialog = DialogNames.BA4_SchrijfwijzeRapportGeheim;
		Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Schrijfwijze_SecretLornevelTree" : string.Empty;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBB_Schrijfwijze_GiveGnawpaleQuest_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
	#endregion
}
