/*
 * Places the rollerblades character in the volcano scene with a highlighted click dialog. The
 * dialog assigns VA4_GetRollerblades and gives the OrderRollerblades item. ActiveInStory is always
 * true, and the loader is ready as soon as the quest is assigned. The waiting-for-rollerblades
 * loader is saved as the next state.
 */
using Lornevel.Story;
using Lornevel;

public class SBV_VulkamaRollerblades_WantsRollerblades_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_GetRollerblades); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "VulkamaRollerblades";
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA4_VulkamaRollerbladesGeeftMissieRolschaatsen;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA4_GetRollerblades);
        parameters.ActionsOnDialog.AddItemToGive(ActorId.OrderRollerblades);
        // The assignment made by this dialog is itself the readiness condition, and the highlight
        // is dropped once the dialog plays.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_VulkamaRollerblades_WaitingForRollerblades_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
