/// <summary>
/// Controls the dragon's first stage in QuestieTreasureRoom at dragonSpawn. The dragon is
/// highlighted, and clicking it plays the introduction dialog that assigns QA4_FeedDragon. Once
/// that quest is assigned, it moves to SBQ_Dragon_WaitingForBread_Loader and saves.
/// </summary>
public class SBQ_Dragon_Intro_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA4_FeedDragon);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
		this.Actor.State.SpawnPoint = "dragonSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		// The highlight is set unconditionally and is not disabled on dialog.
		defaultStoryBehaviourParameters.HighlightOnStart = true;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA4_DraakKennismakingEnMissieBrood;
		defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_FeedDragon);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Dragon_WaitingForBread_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
