/// <summary>
/// Makes Alfons the receiver for the rock-collection quest, with stones as the use icon and with
/// feedback and completion dialogs; completing that quest assigns the bamboo quest. The loader
/// waits until the gluestone-baking quest is assigned, then moves to the gluestone-waiting loader
/// and saves.
/// </summary>
public class SBV_Alfons_WaitingForRocks_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA3_CollectRocksForDam); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_BakeGluestones); } }

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "AlfonsSpawn";
		Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;

		// Once the rock quest is completed, the actor keeps its scene and spawn point but gets no
		// behaviour, and no receiver parameters are applied.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();

		behaviourParameters.OnClickDialog = DialogNames.VA3_AlfonsGeeftMissieDam;
		behaviourParameters.QuestItem = QuestId.VA3_CollectRocksForDam;
		behaviourParameters.UseIconItem = Lornevel.Story.ActorId.Stone;
		behaviourParameters.FeedbackDialog = DialogNames.VA3_AlfonsOnvoldoendeStenen;
		behaviourParameters.OnQuestCompleteDialog = DialogNames.VA3_AlfonsUseIconStenen;
		behaviourParameters.ActionsOnQuestCompleted.AddQuestToAssign(QuestId.VA3_CollectBambooForDam);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Alfons_WaitingForGluestones_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}

}
