/*
 * Final Tarcis loader in this chain: it is never ready to hand over and keeps him in the Curon
 * scene with no dialog or behaviour. It picks the "TarcisNibblePale" spawn once the
 * gnawpale-and-water use-icon dialog has finished.
 */
using Lornevel.Story;

public class SBB_Tarcis_WaterGnawpale_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeKnaagpaal); } }

    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.SpawnPoint = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaalEnWater) ? "TarcisNibblePale" : "Tarcis";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState() { }
}
