/*
 * Puts Sumiko at the igloo. When the igloo's given block count matches its target while
 * AA3_GetSnowMonkeysOut is still open, she offers a highlighted dialog that sets completion
 * conditions on both the snow monkey and igloo quests. Otherwise her behaviour is cleared. Act 4
 * makes SBA_SnowMonkeySumiko_StartAct4_Loader ready.
 */
using Lornevel.Story;

public class SBA_SnowMonkeySumiko_StandingAtIgloo_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SnowMonkeySumiko_StartAct4_Loader"; }
    }

    /// <summary>
    /// Reads the Igloo actor's stored BlocksGiven number and requires it to equal BlocksToGive
    /// exactly. One block short, or any other count, keeps Sumiko idle.
    /// </summary>
    protected override bool ActiveInStory { get { return !QuestMan.IsCompleted(QuestId.AA3_GetSnowMonkeysOut) && 
                (int)GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Igloo).State.GetNumber(IglooBehaviour.BlocksGiven) 
                == IglooBehaviour.BlocksToGive; } }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SumikoIglooIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.OnClickDialog = DialogNames.AA3_SnowMonkeyUseIconIgloo;
            behaviourParam.ActionsOnDialog.SetConditionToComplete(QuestId.AA3_GetSnowMonkeysOut, QuestConditions.AA3_GetSnowMonkeysOut.HelpedSnowMonkey);
            behaviourParam.ActionsOnDialog.SetConditionToComplete(QuestId.AA3_BuildIglooForSnowMonkeys, QuestConditions.AA3_BuildIglooForSnowMonkeys.BuiltIgloo);
            behaviourParam.HighlightOnStart = true;
            behaviourParam.DisableHighlightOnDialog = true;
            behaviourParam.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
