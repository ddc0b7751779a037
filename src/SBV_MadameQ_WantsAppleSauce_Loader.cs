/*
 * While VA2_HelpMelvin is assigned, Madame Q hands out the applesauce mission: clicking her plays
 * the mission dialog, assigns both applesauce quests and gives the recipe. The loader becomes
 * ready only when both quests are assigned, and then the waiting-for-applesauce loader is saved.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_WantsAppleSauce_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpMelvin); }
    }
    
    public override bool IsReadyForNextBehaviour
    {
        // Both quests are assigned together by the dialog actions below, so this check passes
        // after that dialog; with only one of them assigned, it stays false.
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_MakeAppleSauce) &&
                     GameController.Story.QuestMan.IsAssigned(QuestId.VA2_CollectAppleSauceIngredients); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        
        // Before VA2_HelpMelvin is assigned, she idles at the same spawn.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SB_MadameQ_Idle";
            return;
        }
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.OnClickDialog = DialogNames.VA2_MQGeeftMissieAppelmoes;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_MakeAppleSauce);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_CollectAppleSauceIngredients);
        parameters.ActionsOnDialog.AddItemToGive(ActorId.RecipeAppleSauce);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WaitingForAppleSauce_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
