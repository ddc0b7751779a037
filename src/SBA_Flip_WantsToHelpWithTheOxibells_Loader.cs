/*
 * Gives the actor in the abyss a highlighted click dialog and the oxibell behaviour while
 * FindOxibells is not completed. Afterwards, the actor stands idle with no behaviour. Hands over
 * at act 3.
 */
using Lornevel.Story;

public class SBA_Flip_WantsToHelpWithTheOxibells_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Flip_StartAct3_Loader"; } }

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.AA2_FindOxibells); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "FlipDinoIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			behaviourParameters.OnClickDialog = DialogNames.AA2_FlipFlopGetOxibells;
			behaviourParameters.HighlightOnStart = true;
			behaviourParameters.DisableHighlightOnDialog = true;
			behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			// This is the behaviour that starts the minigame after the dialog set above.
			Actor.State.CurrentBehaviour = "SBA_Flip_WantsToHelpWithTheOxibells";
		}
		else
			Actor.State.CurrentBehaviour = string.Empty;
	}
}
