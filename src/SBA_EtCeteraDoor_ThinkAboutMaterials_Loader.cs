/// <summary>
/// Places the et cetera door in the corridor with the recycling dialog on click, advancing to the
/// recycle-plastic loader once the save-fopstaartjes quest is completed.
/// </summary>
public class SBA_EtCeteraDoor_ThinkAboutMaterials_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_SaysToRecyclePlastic_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_SaveFopstaartjes);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;

        var dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        dsbp.OnClickDialog = DialogNames.AA3_SpeurneusUrgesRecycling;
        // The door starts highlighted only while the recycling dialog has never been finished.
        dsbp.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_SpeurneusUrgesRecycling);
        dsbp.DisableHighlightOnDialog = true;
    }

}
