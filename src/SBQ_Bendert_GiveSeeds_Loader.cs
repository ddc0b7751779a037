/*
 * Places Bendert in the village and, while the seed-potato quest is active and no seed potato is
 * in the backpack, sets up a selling behaviour that hands over five seed potatoes. Once
 * QA3_NurseDragon is assigned, the next loader name is written and the state is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Bendert_GiveSeeds_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			QuestManager questMan = GameController.Story.QuestMan;
			// True only while QA2_GetSeeds is active and the backpack holds no SeedPotato actor,
			// so owning the seeds ends this behaviour even if the quest stays active.
			return questMan.IsActive(QuestId.QA2_GetSeeds) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SeedPotato);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			QuestManager questMan = GameController.Story.QuestMan;
			return questMan.IsAssigned(QuestId.QA3_NurseDragon);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "BendertSpawn";
		// Scene and spawn point are set before this check, so an inactive Bendert is still placed,
		// just with an empty behaviour.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		SellingStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<SellingStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.QA2_BendertWortelen;
		parameters.AddAcceptedDialogNode(15);
		parameters.AddAcceptedDialogNode(16);
		parameters.AmountOfItemsToGive = 5;
		parameters.ActorIdToPurchase = ActorId.SeedPotato;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Bendert_SellingFireStimulatingLiquorish_Loader";
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
