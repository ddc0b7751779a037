/*
 * Places MetsaLycia in Metsa for act 3 with a click dialog that is always set. The highlight and
 * the story actions apply only while PA3_RestoreTimeline is unassigned.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for MetsaLycia when starting Act3.
/// </summary>
public class SBP_MetsaLycia_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 3;

    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline);

    protected override string NextStoryStateLoader => "SBP_MetsaLycia_StartAct4_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "MetsaLyciaSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = ActiveInStory;
        parameters.OnClickDialog = DialogNames.PA3_MetsaLyciaGivesQuestRestoreTimeLine;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.DisableHighlightOnDialog = true;
        // These actions are added only while the quest is unassigned. Once the dialog has assigned
        // it, a rebuilt state replays the dialog without assigning the quest again, giving
        // ProfileMortenKronman again or completing the PA2 condition again.
        if (ActiveInStory)
        {
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_RestoreTimeline);
            parameters.ActionsOnDialog.AddItemToGive(ActorId.ProfileMortenKronman);
            parameters.ActionsOnDialog.SetConditionToComplete(QuestId.PA2_SolveCaseThreateningLetters, QuestConditions.PA2_SolveCaseThreateningLetters.SolvedTheCase);
        }
    }
}
