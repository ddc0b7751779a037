/*
 * Places Aras at the dreamer spawn by the dream machine with no behaviour until the
 * PA1_MQDreamSleeper dialog finishes, then hands over to the done-using loader.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Aras_UsingDreamMachine_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Aras_DoneUsingDreamMachine_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_MQDreamSleeper); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ArasDreamerDreamMachineSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
