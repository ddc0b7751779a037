/*
 * Sets up Alfie while the VA1_CollectPetrol quest is assigned: he is highlighted, and his click
 * dialog assigns VA1_SearchLaundry. That same assignment is what IsReadyForNextBehaviour checks,
 * and the next step then stores the waiting-for-clothes loader and saves. Outside the petrol quest
 * he is placed in the swamp with no behaviour.
 */
using Lornevel.Story;

public class SBV_Alfie_MissingClothes_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_SearchLaundry);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointAlfie";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;	// Important to clear the actor's behaviour when not active.
			return;
		}

		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.HighlightOnStart = true;
        param.DisableHighlightOnDialog = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.OnClickDialog = DialogNames.VA1_AlfieGeeftMissieWas;
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_SearchLaundry);
	}

	public override void SetNextStoryState()
	{
        // The next loader is referenced by a string that matches its class name, so renaming that
        // class means updating this value.
        Actor.State.Loader = "SBV_Alfie_WaitingForClothes_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
