/// <summary>
/// Last loader in the GoatGies chain: it is always active and never ready. It parks the actor at
/// GoatGiesDroedelbathSpawn in QuestieEdge with no dialog, running
/// SBQ_GoatGies_ChillingInDroedelbath.
/// </summary>
public class SBQ_GoatGies_ChillingInDroedelbath_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "GoatGiesDroedelbathSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBQ_GoatGies_ChillingInDroedelbath";

        // The oneliner group only changes once QA1_FixRacket is completed; until then the stored
        // group is left as it was.
        if( GameController.Story.QuestMan.IsCompleted( QuestId.QA1_FixRacket ) )
        {
            Actor.State.OnelinerGroup = 1;
        }
    }

    public override void SetNextStoryState()
    {

    }
}
