/*
 * Keeps the et cetera door waiting for the mathematical formula until act 5. While the formula
 * quest is open, clicking plays a hint dialog. Using the formula item removes it and completes the
 * quest's Formula condition.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_EtCeteraDoor_WaitingForMathFormula_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_EtceteraDoor_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !QuestMan.IsCompleted(QuestId.AA4_FindMathematicalFormula);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			p.OnClickDialog = DialogNames.AA4_SpeurneusOnClickMathematicalFormula;
			p.OnItemDialog = DialogNames.AA4_SpeurneusUseIconMathematicalFormula;
			p.UseIconItem = ActorId.MathematicalFormula;
			p.ActionsOnItem.SetConditionsToComplete(QuestId.AA4_FindMathematicalFormula, QuestConditions.AA4_FindMathematicalFormula.Formula);
			p.ActionsOnItem.AddItemToRemove(ActorId.MathematicalFormula);
			// After that item use completes the quest, ActiveInStory is false, so the next time
			// this state is set the door takes the empty branch.
			p.ForceLoaderOnItem = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;	
		}
	}
}
