/*
 * Crocodile state that is active only after the VA1_MoragGeeftMissieTranen dialog has finished;
 * until then his behaviour is cleared. When active, he is highlighted and his click dialog assigns
 * VA1_GetCrocodileTears. That assignment makes him ready for the waiting-for-basket loader.
 */
using Lornevel.Story;

public class SBV_Crocodile_WantsABasket_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_MoragGeeftMissieTranen);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_GetCrocodileTears);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointCrocodile";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;	// Important to clear the actor's behaviour when not active.
			return;
		}

		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        param.HighlightOnStart = true;
        param.DisableHighlightOnDialog = true;
		param.OnClickDialog = DialogNames.VA1_KrokodilGeeftMissieMand;
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_GetCrocodileTears);
	}

	public override void SetNextStoryState()
	{
        Actor.State.Loader = "SBV_Crocodile_WaitingForBasket_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
