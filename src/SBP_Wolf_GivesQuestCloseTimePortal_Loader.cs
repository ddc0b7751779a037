/*
 * The wolf offers PA2_CloseTimePortal through a click dialog. It advances to the gatekeeper loader
 * once that quest and PA2_FindRainbowSerpent are both assigned.
 */
using Lornevel.Story;

public class SBP_Wolf_GivesQuestCloseTimePortal_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Wolf_GateKeeper_Loader";
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.PA2_CloseTimePortal);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA2_FindRainbowSerpent) && QuestMan.IsAssigned(QuestId.PA2_CloseTimePortal);
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        this.Actor.State.SpawnPoint = "WolfSpawn";

        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA2_WolfGivesQuestCloseTimeGate;
        // The quest assignment is attached only while the quest is unassigned, so replaying the
        // dialog later adds no second assignment.
        if (ActiveInStory)
        {
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_CloseTimePortal);
        }
        parameters.HighlightOnStart = ActiveInStory;
        parameters.DisableHighlightOnDialog = true;
        // A loader check runs after the dialog. If only CloseTimePortal is assigned, the wolf
        // stays here, unhighlighted, until the serpent quest is also assigned.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
