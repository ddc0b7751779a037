/// <summary>
/// Keeps the actor at the AlbertSpawn point in the lava village. While the VA2_AlbertLavadorp
/// dialog is unfinished, the actor is highlighted until a dialog starts and opens that dialog on
/// click. Once quest VA3_CollectBambooForDam is assigned, SetNextStoryState hands over to
/// SBV_Albert_WaitingForVlamboe_Loader and saves the actor state.
/// </summary>
public class SBV_Albert_NotHappy_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_AlbertLavadorp);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_CollectBambooForDam);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AlbertSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        // Scene and spawn point are set before this check, so the actor keeps its place after the
        // dialog is finished and only the behaviour is cleared.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA2_AlbertLavadorp;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Albert_WaitingForVlamboe_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
