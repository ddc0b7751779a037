/// <summary>
/// Places Albert in the lava village as the receiver for the bamboo-collection quest, with the
/// stick item as the use icon and with feedback and completion dialogs; completing that quest
/// assigns the gluestone-baking quest. Once the bamboo quest counts as completed, the actor moves
/// to the sugar-beans loader and its state is saved.
/// </summary>
public class SBV_Albert_WaitingForVlamboe_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_CollectBambooForDam); } }

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "AlbertSpawn";
		Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;

		var behaviourParameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();

		behaviourParameters.OnClickDialog = DialogNames.VA3_AlfonsUseIconStenen;
		behaviourParameters.QuestItem = QuestId.VA3_CollectBambooForDam;
		behaviourParameters.UseIconItem = Lornevel.Story.ActorId.VlamboeStick;
		behaviourParameters.FeedbackDialog = DialogNames.VA3_AlbertOnvoldoendeBamboe;
		behaviourParameters.OnQuestCompleteDialog = DialogNames.VA3_AlbertUseIconBamboe;
		behaviourParameters.ActionsOnQuestCompleted.AddQuestToAssign(QuestId.VA3_BakeGluestones);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Albert_WaitingForSugarBeans_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}

}
