/*
 * While VA2_MakeAppleSauce is active, Madame Q waits in her office for the applesauce. Using the
 * AppleSauce item on her swaps it for a MiniTelepolser and completes the delivery condition;
 * readiness depends on VA2_HelpMelvin being completed, after which the got-sick loader is saved.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_WaitingForAppleSauce_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsActive(QuestId.VA2_MakeAppleSauce); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Readiness is keyed to Melvin's quest rather than to the applesauce delivery, so she
        // stays in this state until VA2_HelpMelvin completes.
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_HelpMelvin); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        
        // When the quest isn't active, she idles at the same spawn and no item handling is set up.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SB_MadameQ_Idle";
            return;
        }
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.ForceLoaderOnItem = true;
        parameters.OnClickDialog = DialogNames.VA2_MQGeeftMissieAppelmoes;
        parameters.UseIconItem = ActorId.AppleSauce;
        parameters.OnItemDialog = DialogNames.VA2_MQUseIconAppelmoes;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.AppleSauce);
        parameters.ActionsOnItem.AddItemToGive(ActorId.MiniTelepolser);
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA2_MakeAppleSauce, QuestConditions.VA2_MakeAppleSauce.AppleSauceDelivered);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_GotSick_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
