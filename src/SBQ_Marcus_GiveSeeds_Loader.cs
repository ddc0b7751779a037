/*
 * Sets Marcus up as a corn seed seller in the village. The seller runs only while the get-seeds
 * quest is active and the backpack holds no corn seed. It uses a highlighted selling behaviour
 * that opens the corn dialog and accepts dialog nodes 14 and 15. Each accepted purchase hands over
 * five corn seeds. Outside those conditions the behaviour is cleared, and readiness waits for the
 * later witch quest to be assigned.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Marcus_GiveSeeds_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Even one corn seed in the backpack makes this false, so the next SetActiveStoryState call
	/// clears the seller.
	/// </summary>
	protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsActive(QuestId.QA2_GetSeeds) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SeedCorn); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "MarcusSpawn";
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = ApplyBehaviourParameters<SellingStoryBehaviourParameters>();
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.OnClickDialog = DialogNames.QA2_MarcusMais;
		behaviourParameters.AddAcceptedDialogNode(14);
		behaviourParameters.AddAcceptedDialogNode(15);
		behaviourParameters.AmountOfItemsToGive = 5;
		behaviourParameters.ActorIdToPurchase = ActorId.SeedCorn;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Marcus_IngredientOlokIspopper_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
