/*
 * Places Antwan at Port Aquas and, until the arctic-suit quest is assigned, lets a click on him
 * play the dialog that assigns both the waterproof-suit and arctic-suit quests. ActiveInStory and
 * IsReadyForNextBehaviour test that same assignment with opposite results. Once the dialog's
 * actions have run, the loader is ready to hand over to SBA_Antwan_GatekeeperAct3_Loader.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Antwan_SaysToGetSuits_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Antwan_GatekeeperAct3_Loader).Name; }
    }

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA3_GetArcticSuit); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA3_GetArcticSuit); }
    }

    public override void SetActiveStoryState()
    {   
        // Location.
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "AntwanPortAquasIdleSpawn";

        // This branch is reached only before the arctic-suit quest is assigned; afterwards Antwan
        // stays in the scene with no behaviour.
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParameters =
                ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_AntwanGivesQuestWaterproofSuit;
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_GetWaterproofSuit);
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_GetArcticSuit);
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.DisableHighlightOnDialog = true;
            // The dialog ends with ForceLoader evaluation, and the quests it assigns are what
            // ActiveInStory and IsReadyForNextBehaviour test.
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
