/// <summary>
/// Keeps the wolf at WolfSpawn as gatekeeper with PA2_WolfGatekeeperActTwo as its click dialog. It
/// is highlighted only until that dialog has finished, and the dialog stays available afterwards.
/// It advances to the act-three loader once CurrentAct exceeds 2.
/// </summary>
public class SBP_Wolf_GateKeeper_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Wolf_StartAct3_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return (GameController.Story.CurrentAct > 2);
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_WolfGatekeeperActTwo);
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        this.Actor.State.SpawnPoint = "WolfSpawn";

        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA2_WolfGatekeeperActTwo;
        parameters.HighlightOnStart = ActiveInStory;
        parameters.DisableHighlightOnDialog = true;
    }
}
