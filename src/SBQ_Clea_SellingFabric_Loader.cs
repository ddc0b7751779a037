/// <summary>
/// Story loader for Clea that always places the actor at CleaPinkFogSpawn in QuestieVillage. While
/// QA5_PolishThrone is active and no Fabric is in the backpack, it sets up a highlighted selling
/// behaviour for one Fabric, with node 3 of QA5_CleaStofTroon accepted. After QA1_FixRacket it
/// moves the actor to the dancing loader and saves its state.
/// </summary>
public class SBQ_Clea_SellingFabric_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return 
                GameController.Story.QuestMan.IsActive(QuestId.QA5_PolishThrone) &&
                !GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.Fabric); 
        }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "CleaPinkFogSpawn";

        // This branch clears only the behaviour, unlike the other sellers; CurrentDialog keeps its
        // previous value.
        if(ActiveInStory == false)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        SellingStoryBehaviourParameters parameters = ApplyBehaviourParameters<SellingStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.QA5_CleaStofTroon;
        parameters.AddAcceptedDialogNode(3);
        parameters.AmountOfItemsToGive = 1;
        parameters.ActorIdToPurchase = Lornevel.Story.ActorId.Fabric;
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
