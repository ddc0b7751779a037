/*
 * Keeps Calypso Jack at Port Aquas with the bartender behaviour and the action-plan dialog on
 * click. Until the draw-up action-plan quest is assigned, he is highlighted and the click assigns
 * that quest, gives the Calypso action plan item and ends with ForceLoader evaluation. The loader
 * is ready for SBA_CalypsoJack_ExecuteActionPlan_Loader when DrawUpActionPlanCalypsoBarMonitor
 * reports the plan filled out.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_CalypsoJack_GivesQuestActionPlan_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_CalypsoJack_ExecuteActionPlan_Loader).Name; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.AA3_DrawUpActionPlanCalypsoBar);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return DrawUpActionPlanCalypsoBarMonitor.IsActionPlanFilledOut();
        }
    }

    public override void SetActiveStoryState()
    {   
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = GlobalNames.CalypsoJackPortAquasIdleSpawn;
        Actor.State.Prefab = "CalypsoJack";

        DefaultStoryBehaviourParameters behaviourParameters =
            ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // This is set outside the if, so the dialog stays clickable after the quest is assigned,
        // only without highlight or actions.
        behaviourParameters.OnClickDialog = DialogNames.AA3_CalypsoJackGivesQuestActionPlan;

        if (ActiveInStory)
        {
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_DrawUpActionPlanCalypsoBar);
            behaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.ActionPlanCalypso, false);
        }
        
        Actor.State.CurrentBehaviour = typeof(SBA_CalypsoJack_PortAquasBartender).Name;
    }
}
