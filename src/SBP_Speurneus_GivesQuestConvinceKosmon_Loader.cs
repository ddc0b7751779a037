/*
 * Gives Speurneus a click dialog at his measuring spot in Jangwa that is highlighted until it is
 * first finished and turns the highlight off when played; the loader is ready for Act 4 once the
 * act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Speurneus_GivesQuestConvinceKosmon_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Speurneus_StartAct4_Loader);
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.PA3_ConvinceKosmon);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SpeurneusMeasuringTime";

        var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.OnClickDialog = DialogNames.PA3_SpeurneusGivesQuestConvinceKosmon;
        p.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_SpeurneusGivesQuestConvinceKosmon);
        p.DisableHighlightOnDialog = true;

        // Only while Convince Kosmon is unassigned does the dialog assign it and force a loader
        // evaluation; once the quest is assigned, the same dialog replays with no quest action.
        if (ActiveInStory)
        {
            p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            p.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_ConvinceKosmon);
        }
    }
}
