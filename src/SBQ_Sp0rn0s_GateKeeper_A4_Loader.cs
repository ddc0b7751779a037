/*
 * Puts the actor in the Biblia scene at the research spawn with a highlighted default behaviour
 * that opens the gatekeeper dialog on click. It hands over once the act-four quests are completed.
 * SetNextStoryState then points the actor at the cutscene loader and saves the state.
 */
using Lornevel.Story;

/// <summary>
/// The gatekeeper waits until all five act-four quests are completed.
/// </summary>
public class SBQ_Sp0rn0s_GateKeeper_A4_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            var quests = GameController.Story.QuestMan;
            // The && chain stops at the first open quest, so this stays false until all five are
            // completed.
            return quests.IsCompleted(QuestId.QA4_HelpKnight)
                   && quests.IsCompleted(QuestId.QA4_MakeVegetableBath)
                   && quests.IsCompleted(QuestId.QA4_MakeToetops)
                   && quests.IsCompleted(QuestId.QA4_MakeColdcape)
                   && quests.IsCompleted(QuestId.QA4_DeliverPinnenpins);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
        Actor.State.SpawnPoint = "SpeurneusResearchSpawn";
        var paras = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        paras.HighlightOnStart = true;
        paras.OnClickDialog = DialogNames.QA4_SpeurneusGatekeeper;
        Actor.State.CurrentBehaviour = nameof(SBQ_Sp0rn0s_GateKeeper_A4);
    }

    public override void SetNextStoryState()
    {
        // The next loader is named by a string rather than nameof, so it must match that class
        // name exactly.
        Actor.State.Loader = "SBQ_Sp0rn0s_TriggerCutscene_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
