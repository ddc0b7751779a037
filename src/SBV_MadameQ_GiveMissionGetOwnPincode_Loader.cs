/*
 * Madame Q's PIN code mission in her office. It is active only while VA3_FreeAras is assigned. Her
 * dialog assigns both VA3_GetOwnPincode and VA3_FindSymbol. Once the PIN code quest is assigned,
 * the loader switches to SBV_MadameQ_WaitingTillPlayerHasPincode_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_MadameQ_GiveMissionGetOwnPincode_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_FreeAras); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetOwnPincode); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQPincodeSpawn";

        // When inactive, she still has a scene and spawn point but no behaviour or dialog.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_MadameQGeeftMissiePINCode;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Forcing the loader after the dialog lets IsReadyForNextBehaviour see the assigned quest
        // at once.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_GetOwnPincode);
        // Both quests are added to the same dialog's actions, so one conversation assigns the two
        // together.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_FindSymbol);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WaitingTillPlayerHasPincode_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }

}
