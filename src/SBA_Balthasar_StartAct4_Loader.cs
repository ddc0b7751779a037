/*
 * Places Balthasar working in the Q office, highlighted until clicked. Clicking him plays a dialog
 * that assigns the far-away glass quest.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Balthasar_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Balthasar_WaitingForLens_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA4_MakeFarAwayGlass); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "BalthasarMadameQWorkingSpawn";

		DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		p.HighlightOnStart = true;
		p.DisableHighlightOnDialog = true;
		p.OnClickDialog = DialogNames.AA4_BalthasarGivesQuestMakeFarAwayGlass;
		p.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_MakeFarAwayGlass);
		// Forcing the loader after the dialog lets the newly assigned quest make
		// IsReadyForNextBehaviour true, moving him on to waiting for the lens.
		p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
