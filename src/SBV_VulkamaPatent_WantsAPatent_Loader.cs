/*
 * Offers the VA4_GetPatent mission once VA4_MakeFirecocktail is completed: the highlighted actor's
 * click dialog assigns the quest and gives PatentNotSigned. When the quest is assigned the loader
 * is ready, and SetNextStoryState switches to SBV_VulkamaPatent_WaitingForAPatent_Loader and
 * saves.
 */
using Lornevel.Story;

public class SBV_VulkamaPatent_WantsAPatent_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_MakeFirecocktail);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_GetPatent);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "VulkamaPatent";
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;

        // Before the cocktail quest is completed, the actor stands at its spawn with string.Empty
        // as behaviour, so no mission dialog is set.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        dsbp.OnClickDialog = DialogNames.VA4_VulkamaPatentGeeftMissiePatent;
        dsbp.ActionsOnDialog.AddQuestToAssign(QuestId.VA4_GetPatent);
        dsbp.ActionsOnDialog.AddItemToGive(ActorId.PatentNotSigned);

        dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        dsbp.HighlightOnStart = true;
        dsbp.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_VulkamaPatent_WaitingForAPatent_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
