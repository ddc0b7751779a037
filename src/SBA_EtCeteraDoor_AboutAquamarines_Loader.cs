/// <summary>
/// Keeps the et cetera door in the corridor offering the aquamarines dialog on click, and hands
/// over to the act 4 loader once the current act reaches 4.
/// </summary>
public class SBA_EtCeteraDoor_AboutAquamarines_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_StartAct4_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;

        var dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The door starts highlighted only until that dialog has been finished once.
        dsbp.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_SpeurneusAboutAquamarines);
        dsbp.DisableHighlightOnDialog = true;
        dsbp.OnClickDialog = DialogNames.AA3_SpeurneusAboutAquamarines;
    }

}
