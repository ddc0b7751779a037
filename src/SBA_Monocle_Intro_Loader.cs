/// <summary>
/// Until the take-off dialog has finished, Monocle waits in Initia with a trigger dialog; after
/// that he moves to the corridor with no behaviour. The loader is ready for the antidote loader
/// once AA1_GetAntidoteStonefish is assigned.
/// </summary>
public class SBA_Monocle_Intro_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // This reads the same dialog that SBA_MadameQ_TakeOff_Loader uses for readiness.
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA1_MQTakeOff); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.AA1_GetAntidoteStonefish); }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
            Actor.State.SpawnPoint = "MonocleInitiaIdleSpawn";
            DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA1_MonocleTrigger;
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
            Actor.State.SpawnPoint = "MonocleActorSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Monocle_GetAntidote_Loader"; }
    }
}
