/*
 * Kwoet stage whose highlighted click dialog assigns both pin quests and then moves on to
 * SBQ_Kwoet_WaitingForPinnenpin_Loader.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Kwoet_Pinnenpin_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        // Only the delivery quest is checked; the same dialog assigns it right after the search
        // quest.
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA4_DeliverPinnenpins); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "Kwoet";

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;

        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        p.OnClickDialog = DialogNames.QA4_KwoetGeeftMissiePinnenpin;
        p.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_FindSecondPinnenpin);
        p.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_DeliverPinnenpins);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kwoet_WaitingForPinnenpin_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
