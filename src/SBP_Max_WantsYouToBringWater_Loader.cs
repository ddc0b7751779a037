/*
 * Always gives Max at MaxSpawn a highlighted dialog that assigns PA4_DistributeWaterBags and gives
 * the water delivery list. That assignment is what IsReadyForNextBehaviour tests, leading to
 * SBP_Max_WaitingForWater_Loader.
 */
using Lornevel.Story;

public class SBP_Max_WantsYouToBringWater_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Max_WaitingForWater_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags);
		}
	}


	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MaxSpawn";

		// There is no ActiveInStory check here, so the parameters are applied on every call.
		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.OnClickDialog = DialogNames.PA4_MaxGivesQuestDistributeWaterBags;
		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_DistributeWaterBags);
		behaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.WaterDeliveryList);
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
