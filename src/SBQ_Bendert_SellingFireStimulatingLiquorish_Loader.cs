/*
 * Sets Bendert up in QuestieVillage to sell one FireStimulatingLiquorish while QA3_NurseDragon is
 * active and the backpack does not hold that item. Otherwise he stands at the same spawn with no
 * behaviour or dialog. Once the act passes 4 he hands over to SBQ_Bendert_SellingChocolate_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Bendert_SellingFireStimulatingLiquorish_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// As soon as the item is in the backpack this turns false, and the next setup drops
			// the selling behaviour.
			return GameController.Story.QuestMan.IsActive(QuestId.QA3_NurseDragon) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FireStimulatingLiquorish);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		this.Actor.State.SpawnPoint = "BendertSpawn";
		if (this.ActiveInStory)
		{
			SellingStoryBehaviourParameters sellingStoryBehaviourParameters = this.ApplyBehaviourParameters<SellingStoryBehaviourParameters>();
			sellingStoryBehaviourParameters.HighlightOnStart = true;
			sellingStoryBehaviourParameters.DisableHighlightOnDialog = true;
			sellingStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_BendertDropjes;
			// Only nodes 15 and 16 of the dialog are added as accepted nodes.
			sellingStoryBehaviourParameters.AddAcceptedDialogNode(15);
			sellingStoryBehaviourParameters.AddAcceptedDialogNode(16);
			sellingStoryBehaviourParameters.AmountOfItemsToGive = 1;
			sellingStoryBehaviourParameters.ActorIdToPurchase = ActorId.FireStimulatingLiquorish;
		}
		else
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
			this.Actor.State.CurrentDialog = string.Empty;
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Bendert_SellingChocolate_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
