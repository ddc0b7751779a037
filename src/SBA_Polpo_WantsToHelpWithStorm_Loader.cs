/*
 * Story loader that keeps the actor idle in the abyss and offers the reversed rain dance quest
 * through a click dialog. It is active only until that quest is assigned. It becomes ready for the
 * next loader when the audio tape quest is completed.
 */
using Lornevel.Story;

public class SBA_Polpo_WantsToHelpWithStorm_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Polpo_CompletedLearnReversedRainDance_Loader";
    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA2_LearnReversedRainDance);

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);

    public override void SetActiveStoryState() 
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA2_PolpoGivesQuestReversedRainDance;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        // The click dialog and ForceLoader evaluation are set in both cases. Only while the quest
        // is unassigned does the actor get a highlight and does the dialog queue the assignment,
        // so repeat talks do not assign the quest again.
        if (ActiveInStory)
        {
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_LearnReversedRainDance);
        }
    }
}
