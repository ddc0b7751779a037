/*
 * Loader for the intercom's first stage. From act 3 on, it places the intercom at the crash site
 * spawn with a highlighted click dialog, and that dialog assigns VA3_FreeAras. Once that quest is
 * assigned, it hands the actor to the waiting loader and saves.
 */
using Lornevel.Story;

public class SBV_ArasIntercom_GiveMissionFreeAras_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // CurrentAct > 2 means this stage is active only from act 3 upward.
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_FreeAras);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
        Actor.State.SpawnPoint = "ArasIntercomSpawn";

        DefaultStoryBehaviourParameters bp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        bp.OnClickDialog = DialogNames.VA3_ArasGeeftMissieBevrijden;
        bp.HighlightOnStart = true;
        // The highlight shown at start is turned off when the dialog opens.
        bp.DisableHighlightOnDialog = true;
        bp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        bp.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_FreeAras);
        bp.State.CurrentBehaviour = "SBV_ArasIntercom_GiveMissionFreeAras";
    }
    
    public override void SetNextStoryState()
    {
        // The loader is stored by name, so this string must match the next loader's class name
        // exactly.
        Actor.State.Loader = "SBV_ArasIntercom_WaitingTillBeingFreed_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
