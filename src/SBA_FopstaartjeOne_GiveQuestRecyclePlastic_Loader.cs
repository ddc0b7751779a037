/*
 * Places the first fopstaartje on the cosmic mountain beach. Until the recycle-plastic quest is
 * assigned, it is highlighted and its click dialog assigns that quest; after that it takes the
 * no-oneliners behaviour. The loader never reports readiness to advance.
 */
using Lornevel.Story;

public class SBA_FopstaartjeOne_GiveQuestRecyclePlastic_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
           return !QuestMan.IsAssigned(QuestId.AA3_RecyclePlastic);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "NPC_Stokstaart1BeachIdle2Spawn";
        if (ActiveInStory)
        {
            var dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            dsbp.OnClickDialog = DialogNames.AA3_FopstaartjeGivesQuestRecyclePlastic;
            dsbp.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_RecyclePlastic);
            dsbp.HighlightOnStart = true;
            dsbp.DisableHighlightOnDialog = true;
            dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
        }
    }

}
