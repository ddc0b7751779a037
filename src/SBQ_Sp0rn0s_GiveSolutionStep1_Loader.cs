/*
 * Places Speurneus in the Biblia scene at his research spawn once the story is past act 4. His
 * highlighted QA5_SpeurneusGeeftMissieKwakzalf dialog assigns QA5_HelpSpeurneus2. Readiness is
 * that assignment, so finishing the dialog, with the forced loader check, moves him to the loader
 * that waits for step 1.
 */
using Lornevel.Story;

/// <summary>
/// Sets all properties that define that when Speurneus has completed his research, he should give the player Item-Icon Kwakzalf and continue his dialog
/// </summary>
public class SBQ_Sp0rn0s_GiveSolutionStep1_Loader : StoryBehaviourLoader
{
    #region Behaviours
    /// <summary>
    /// Strictly greater than 4: at act 4 he is inactive, and from act 5 on he is active.
    /// </summary>
    protected override bool ActiveInStory { get { return GameController.Story.CurrentAct > 4; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_HelpSpeurneus2); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.BibliaSceneName;
        psrActor.SpawnPoint = "SpeurneusResearchSpawn";

        if (!ActiveInStory)
        {
            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;
            // Returns early so that no behaviour parameters are applied while inactive; the scene
            // and spawn above still apply.
            return;
        }

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        myBehaviourParameters.HighlightOnStart = true;
        myBehaviourParameters.DisableHighlightOnDialog = true;
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_SpeurneusGeeftMissieKwakzalf;
        myBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // The dialog's actions assign the same quest that IsReadyForNextBehaviour checks.
        myBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_HelpSpeurneus2);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sp0rn0s_WaitingTillStep1IsCompleted_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
