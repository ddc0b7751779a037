/*
 * Gives the QA5_SpeurneusGeeftMissiePleister dialog while QA5_HelpSpeurneus2 is not yet complete.
 * After the quest is complete, Speurneus stays in the Biblia without a behaviour or dialog until
 * QA1_FixRacket is complete, and then he moves to a dining room dancing loader. No forced loader
 * check is set on this dialog.
 */
using Lornevel.Story;

/// <summary>
/// Sets all properties that define that when  Speurneus has completed research he gives the player the Prescription. 
/// </summary>
public class SBQ_Sp0rn0s_GiveSolutionStep2_Loader : StoryBehaviourLoader
{
    #region Behaviours
    /// <summary>
    /// Active until the second help quest is complete.
    /// </summary>
    protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.QA5_HelpSpeurneus2); } }

    public override bool IsReadyForNextBehaviour
    {
        // Readiness depends on a separate quest, not on this loader's dialog.
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket); }
    }

    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.BibliaSceneName;
        psrActor.SpawnPoint = "SpeurneusResearchSpawn";

        if (!ActiveInStory)
        {
            // When the pink fog quest is complete, the inactive Speurneus gets oneliner group 1;
            // otherwise his group is unchanged.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog)) { psrActor.OnelinerGroup = 1; }

            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;
        }
        else
        {
            var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            myBehaviourParameters.OnClickDialog = DialogNames.QA5_SpeurneusGeeftMissiePleister;
            myBehaviourParameters.HighlightOnStart = true;
            myBehaviourParameters.DisableHighlightOnDialog = true;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_PartyPerson_DancingInDiningRoom_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
