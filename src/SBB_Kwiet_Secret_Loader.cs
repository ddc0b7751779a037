/// <summary>
/// Attaches the secret behaviour only while the Lornevel tree secret quest is assigned, at the
/// tower interior with the secret dialog. It is ready once that dialog is finished, and
/// SetNextStoryState then moves Kwiet to the handlebar loader.
/// </summary>
public class SBB_Kwiet_Secret_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => GameController.Story.QuestMan.IsAssigned(QuestId.BA3_FindOutSecretLornevelTree);

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KwietGeheimLornevelboom);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadTowerInteriorSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_KwietGeheimLornevelboom;
        Actor.State.SpawnPoint = "Kwiet";
        // If the quest is not assigned, Kwiet is still placed in the scene but gets no behaviour
        // name.
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_Kwiet_Secret) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Kwiet_OilHandleBars_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
