/*
 * Keeps Speurneus in the Biblia while the player works on step 1 of QA5_HelpSpeurneus2. Clicking
 * him repeats the Kwakzalf mission dialog without a highlight on start. He moves on to the
 * prescription loader once the quest's Step1 condition is complete.
 */
using Lornevel.Story;

/// <summary>
/// Sets all properties that define that Speurneus behaves as if he might have an idea. Player should check with Siebdjink.
/// </summary>
public class SBQ_Sp0rn0s_WaitingTillStep1IsCompleted_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        // Checks a single condition of the quest instead of the whole quest, so he moves on before
        // QA5_HelpSpeurneus2 is complete. This loader follows Step 1, which assigns that quest.
        get { return GameController.Story.QuestMan.GetQuest(QuestId.QA5_HelpSpeurneus2).HasCompletedCondition(QuestConditions.QA5_HelpSpeurneus2.Step1); }
    }

    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.BibliaSceneName;
        psrActor.SpawnPoint = "SpeurneusResearchSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The same dialog as in step 1, so this click works as a reminder; no quest is assigned
        // here.
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_SpeurneusGeeftMissieKwakzalf;
        myBehaviourParameters.HighlightOnStart = false;
        myBehaviourParameters.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sp0rn0s_GiveSolutionStep2_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
