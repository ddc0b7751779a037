/*
 * Keeps Calypso Jack at the Port Aquas idle spawn with the bartender behaviour, waiting for the
 * player to use the Calypso action plan item on him. Using the item plays the item dialog,
 * completes the MadePlan condition of the draw-up quest and assigns the execute-plan quest, with
 * ForceLoaderOnItem set. A completed draw-up quest then hands over to
 * SBA_CalypsoJack_WaitingForThingsToFixBar_Loader.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_CalypsoJack_ExecuteActionPlan_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_CalypsoJack_WaitingForThingsToFixBar_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA3_DrawUpActionPlanCalypsoBar); }
    }

    public override void SetActiveStoryState()
    {   
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = GlobalNames.CalypsoJackPortAquasIdleSpawn;

        DefaultStoryBehaviourParameters behaviourParameters =
            ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParameters.OnClickDialog = DialogNames.AA3_JackOnClickActionPlanCalypsoBar;
        behaviourParameters.UseIconItem = ActorId.ActionPlanCalypso;
        behaviourParameters.OnItemDialog = DialogNames.AA3_JackUseIconActionPlanCalypsoBar;

        // IsReadyForNextBehaviour tests completion of the same quest this condition belongs to.
        behaviourParameters.ActionsOnItem.SetConditionToComplete(QuestId.AA3_DrawUpActionPlanCalypsoBar,
                QuestConditions.AA3_DrawUpActionPlanCalypsoBar.MadePlan);
        behaviourParameters.ActionsOnItem.AddQuestToAssign(QuestId.AA3_ExecuteActionPlanCalypsoBar);

        behaviourParameters.HighlightOnStart = true;
        behaviourParameters.ForceLoaderOnItem = true;

        Actor.State.CurrentBehaviour = typeof(SBA_CalypsoJack_PortAquasBartender).Name;
    }
}
