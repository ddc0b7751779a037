/*
 * Selects the quest-giving behaviour after BA3_FindOutSecretLornevelTree is completed and until
 * dialog BA4_SchrijfwijzeGeeftMissieBevers has finished, and the branch puzzle otherwise. It
 * becomes ready once BA4_SchrijfwijzeUseIconHout has finished, then hands the actor to
 * SBB_Schrijfwijze_GnawpaleWrapping_Loader and saves.
 */
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Schrijfwijze_GiveGnawpaleQuest_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.BA3_FindOutSecretLornevelTree) &&
				!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeGeeftMissieBevers);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeUseIconHout);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
		Actor.State.SpawnPoint = "Schrijfwijze";
		Actor.State.CurrentDialog = DialogNames.BA4_SchrijfwijzeGeeftMissieBevers;
		// Whenever ActiveInStory is false, including before the BA3 quest is done, the branch
		// behaviour is chosen; this loader never sets an empty behaviour.
		Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Schrijfwijze_GiveGnawpaleQuest" : "SBB_Schrijfwijze_GetCorrectBranch";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBB_Schrijfwijze_GnawpaleWrapping_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
	#endregion
}
