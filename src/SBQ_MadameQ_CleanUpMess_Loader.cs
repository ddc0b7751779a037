/*
 * Runs the room-cleaning stage in the Q office. It becomes active once the Kosmon reminder dialog
 * is finished and stays active until QA1_CleanRoom completes; the click dialog assigns that quest.
 * The highlight shows only until this dialog has been seen once. The loader advances to the rope
 * loader when it is inactive and QA1_HelpMarcus is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_MadameQ_CleanUpMess_Loader : StoryBehaviourLoader
{
    private static readonly string MyDialog = DialogNames.QA1_MQOpruimen;
    private static readonly QuestId MyQuest = QuestId.QA1_CleanRoom;

    protected override bool ActiveInStory => GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA1_KosmonHerinneringDraakjeEnMotorondelen) &&
                                             !GameController.Story.QuestMan.IsCompleted(MyQuest);

    /// <summary>
    /// Requiring !ActiveInStory keeps the actor here while the room is still uncleaned, even if
    /// QA1_HelpMarcus is already assigned.
    /// </summary>
    public override bool IsReadyForNextBehaviour => !ActiveInStory && GameController.Story.QuestMan.IsAssigned(QuestId.QA1_HelpMarcus);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "Inspect";
        if (!ActiveInStory)
        {
            // Make sure behaviour doesn't start at all.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // This is read when the state is set up, so any setup after the dialog has been finished
        // starts without the highlight.
        main.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(MyDialog);
        main.OnClickDialog = MyDialog;
        
        main.ActionsOnDialog.AddQuestToAssign(MyQuest);
        main.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_GiveRope_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
