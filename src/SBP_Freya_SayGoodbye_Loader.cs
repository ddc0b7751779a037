/*
 * Always sets Freya's goodbye dialog on click. Only while the goodbye quest is open does it add a
 * start highlight, the two quest conditions to complete and a forced loader re-evaluation after
 * the dialog.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Freya_SayGoodbye_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.PA5_SayGoodbye);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "FreyaGoodbyeSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA5_FreyaSaysGoodbye;
        // After the goodbye quest completes, the dialog stays set but no highlight, condition
        // actions or re-evaluation method are added.
        if (ActiveInStory)
        {
            parameters.HighlightOnStart = true;
            parameters.ActionsOnDialog.SetConditionToComplete(QuestId.PA5_SayGoodbye, QuestConditions.PA5_SayGoodbye.SaidGoodbye);
            parameters.ActionsOnDialog.SetConditionToComplete(QuestId.PA3_RestoreTimeline, QuestConditions.PA3_RestoreTimeline.RestoredTimeline);
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }
}
