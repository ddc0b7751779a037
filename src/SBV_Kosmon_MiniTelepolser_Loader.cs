/*
 * Places Kosmon for the mini telepolser step. He is active while VA2_HelpMelvin is assigned and
 * his VA2_KosmonMinitelepolser dialog hasn't finished; readiness follows the VA2_MakeAppleSauce
 * assignment, and SetNextStoryState then saves the fuel reminder loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_Kosmon_MiniTelepolser_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { 
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpMelvin)
                && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_KosmonMinitelepolser); 
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_MakeAppleSauce); }
    }

    public override void SetActiveStoryState()
    {
        // Outside that window, Kosmon is parked in the Initia scene at WindowNav3 with an empty
        // behaviour name. For example, once his dialog has finished, ActiveInStory turns false and
        // this branch is taken.
        if (!ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
            Actor.State.SpawnPoint = "WindowNav3";
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        // start state
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "KosmonVernieSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.OnClickDialog = DialogNames.VA2_KosmonMinitelepolser;
    }
    
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Kosmon_ReminderFuel_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
