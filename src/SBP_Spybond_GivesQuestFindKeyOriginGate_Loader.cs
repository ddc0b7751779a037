/*
 * Puts Spybond at SpybondSpawn in the Jismondi Origin scene, highlighted until a dialog starts,
 * and a click plays the dialog that assigns PA4_FindKeyOriginGate. It has no inactive branch and
 * advances to the waiting loader as soon as that quest is assigned.
 */
using Lornevel.Story;

public class SBP_Spybond_GivesQuestFindKeyOriginGate_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Spybond_WaitingForKeyOriginGate_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA4_FindKeyOriginGate); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondiOrigin;
		Actor.State.SpawnPoint = "SpybondSpawn";
		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.OnClickDialog = DialogNames.PA4_SpybondGivesQuestFindKeyOriginGate;
		param.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_FindKeyOriginGate);
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
