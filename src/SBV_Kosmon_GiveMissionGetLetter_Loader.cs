/*
 * Always-active loader for Kosmon giving the letter mission in the initial scene. Clicking him
 * starts VA3_KosmonPINCodeLetter, and that dialog assigns VA3_GetLetter. Once the quest is
 * assigned, the loader switches to SBV_Kosmon_WaitingTillPlayerHasLetter_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Kosmon_GiveMissionGetLetter_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetLetter); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
        Actor.State.SpawnPoint = "KosmonGetLetterSpawn";
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_KosmonPINCodeLetter;
        // Kosmon starts highlighted, and the highlight is turned off once the dialog runs.
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Forcing the loader after the dialog lets IsReadyForNextBehaviour see the newly assigned
        // quest straight away.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_GetLetter);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kosmon_WaitingTillPlayerHasLetter_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }

}
