/*
 * Keeps the first flamingo on the stage with a highlighted music dialog while
 * AA3_GetFlamingosOffStage is not completed; that dialog sets the quest's RemovedFlamingos
 * condition. Once the quest is completed the behaviour is cleared and the loader hands off to the
 * off-stage loader. Completion of AA3_GetKahikisLyre re-initialises the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SubmarineFlamingoOne_WantsMusic_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_SubmarineFlamingoOne_OffStage_Loader).Name; } }
    /// <summary>
    /// Exact negation of IsReadyForNextBehaviour, so the loader is either active with its dialog or
    /// ready to move on.
    /// </summary>
    protected override bool ActiveInStory { get { return QuestMan.IsCompleted(QuestId.AA3_GetFlamingosOffStage).Equals(false); } }
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_GetFlamingosOffStage); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SubmarineFlamingo1StageTurnAroundSpawn";

        if (ActiveInStory) {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_FlamingosWantMusic;
            // Talking to the flamingo is what completes this condition of the off-stage quest.
            behaviourParameters.ActionsOnDialog.SetConditionToComplete(QuestId.AA3_GetFlamingosOffStage, QuestConditions.AA3_GetFlamingosOffStage.RemovedFlamingos);
            behaviourParameters.HighlightOnStart = true;
            // The highlight starts on and is turned off once the dialog opens.
            behaviourParameters.DisableHighlightOnDialog = true;
        }
        else {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // Only the lyre quest triggers re-initialising; other completions are ignored.
        if (args.quest.Id == (int)QuestId.AA3_GetKahikisLyre) {
            Actor.ForceInitialize();
        }
    }
}
