/*
 * Places the actor with a highlighted click dialog that assigns the accelerate-planet quest,
 * clears the highlight when the dialog starts, and re-runs the loader afterwards. Once that quest
 * is assigned, the TalksMorten loader takes over.
 */
using Lornevel.Story;

public class SBP_Freya_StartAct3_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_AcceleratePlanet);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_Freya_TalksMorten_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
		Actor.State.SpawnPoint = "FreyaSpawn";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.OnClickDialog = DialogNames.PA3_FreyaGivesQuestAcceleratePlanet;
		parameters.DisableHighlightOnDialog = true;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_AcceleratePlanet);
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
