/*
 * Places Kwoet at his pre-cutscene spawn with the monocle plug-in behaviour and a highlighted
 * click dialog that forces the loader on close. It becomes ready once the monocle reports it is
 * plugged in, then hands over to SBQ_Kwoet_MissionLevers_Loader.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Kwoet_PluggingInMonocle_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return SBQ_Monocle_InKwoetTower.PluggedInMonocle; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "KwoetBeforeCutscene";

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
        p.OnClickDialog = DialogNames.QA4_MonocleTorenKwoet;

        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // A plain string, so it must match the SBQ_Kwoet_PluggingInMonocle class name by hand.
        Actor.State.CurrentBehaviour = "SBQ_Kwoet_PluggingInMonocle";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kwoet_MissionLevers_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
