/*
 * Places Balthasar at Port Aquas; until the fix-ship quest is assigned, clicking him plays the
 * dialog that assigns it. Handing over to SBA_Balthasar_RemindsToFixShip_Loader needs both that
 * assignment and a completed Calypso bar action-plan quest.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Balthasar_MopingAtTheBar_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Balthasar_RemindsToFixShip_Loader).Name; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.AA3_FixShipBalthasar);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Both parts are required. With the fix-ship quest assigned but the bar plan not yet
            // completed, ActiveInStory is false, so Balthasar idles with no behaviour until the
            // bar quest completes.
            return QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar) &&
                QuestMan.IsAssigned(QuestId.AA3_FixShipBalthasar);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = GlobalNames.BalthasarPortAquasIdleSpawn;

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParameters =
                ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_BalthasarGivesQuestFixShip;
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_FixShipBalthasar);
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
