/*
 * Always-active loader for Kwat giving the walkman mission in the tower. Clicking him starts
 * VA3_KwatGeeftMissieWalkman, which assigns VA3_ListenAudio. Once that quest is assigned, the
 * loader switches to SBV_Kwat_WaitingForWalkman_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Kwat_WalkmanMission_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_ListenAudio); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTower;
        Actor.State.SpawnPoint = "KwatSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_KwatGeeftMissieWalkman;
        // Kwat starts highlighted, and the highlight is removed when the dialog runs.
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Forcing the loader after the dialog lets the newly assigned quest move Kwat on straight
        // away.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_ListenAudio);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kwat_WaitingForWalkman_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
