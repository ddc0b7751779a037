/// <summary>
/// Story loader for Bendert that always places the actor at BendertSpawn in QuestieVillage. While
/// QA5_RepairHouse is assigned, no Chocolate is in the backpack and QA5_HeksUseIconChocolade has
/// not finished, it sets up a highlighted selling behaviour for one Chocolate. Once QA1_FixRacket
/// completes, the actor moves to the dining-room dancing loader and its state is saved.
/// </summary>
public class SBQ_Bendert_SellingChocolate_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return 
            GameController.Story.QuestMan.IsAssigned(QuestId.QA5_RepairHouse) && 
            !GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.Chocolate) &&
            !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksUseIconChocolade);
        }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "BendertSpawn";

        // Scene and spawn point are set before this check, so an inactive Bendert is still placed
        // but has no behaviour or dialog; the early return skips the selling setup.
        if(ActiveInStory == false)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        SellingStoryBehaviourParameters parameters = ApplyBehaviourParameters<SellingStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_BendertVerkooptChocolade;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Registers node 8 of QA5_BendertVerkooptChocolade as accepted, then sells exactly one
        // Chocolate.
        parameters.AddAcceptedDialogNode(8);
        parameters.AmountOfItemsToGive = 1;
        parameters.ActorIdToPurchase = Lornevel.Story.ActorId.Chocolate;
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
