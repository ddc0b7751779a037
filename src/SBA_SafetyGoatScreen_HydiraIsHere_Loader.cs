/*
 * Story loader for the lab screen that shows the Hydira image and gives the warn Najade quest
 * through a click dialog. It listens for the end of that dialog and for completion of the quest,
 * and both prompt the actor to re-check its loader without waiting for another trigger. It is
 * ready for the next loader once AA2_WarnNajade is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SafetyGoatScreen_HydiraIsHere_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_SafetyGoatScreen_HydiraAndNajadeAreTalking_Loader";

    /// <summary>
    /// Becomes false once the quest-giving dialog has finished, and that in turn only controls the
    /// start highlight below.
    /// </summary>
    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_VeiliGeitGivesQuestWarnNajade);

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_WarnNajade);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "SafetyGoatScreen";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        parameters.OnClickDialog = DialogNames.AA2_VeiliGeitGivesQuestWarnNajade;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_WarnNajade);
        // After the dialog has run, later loads still set the click dialog and quest action but no
        // longer highlight the screen.
        parameters.HighlightOnStart = ActiveInStory;
        parameters.DisableHighlightOnDialog = true;
        Actor.State.CurrentBehaviour = "SBA_SafetyGoatScreen_HydiraIsHere";
    }

    /// <summary>
    /// Both listeners are added on Awake and removed in OnDestroy, so each subscription lives
    /// exactly as long as this component.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA2_VeiliGeitGivesQuestWarnNajade)
        {
            // Re-checks right after the giving dialog, so ActiveInStory is read again and the
            // highlight reflects the finished dialog.
            Actor.ForceLoaderCheck();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Quest ids arrive as ints, hence the cast. Completing AA2_WarnNajade is the readiness
        // condition, so this check can advance to the next loader.
        if (args.quest.Id == (int)QuestId.AA2_WarnNajade)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
