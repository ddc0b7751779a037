/*
 * Stations the actor at the shrine spawn with a highlighted dialog that assigns the telepolser
 * quest. Once that quest is assigned, the appear loader takes over.
 */
using Lornevel.Story;

public class SBP_AlienRudy_PanicAtMetsaShrine_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RemoveTelepolserAlienRudy);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_AlienRudy_Act3CryForHelpAppear_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "AlienRudyMetsaShrineSpawn";

		DefaultStoryBehaviourParameters parameters =  ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.OnClickDialog = DialogNames.PA3_AlienRudyGivesQuestRemoveTelepolser;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_RemoveTelepolserAlienRudy);
		// After this dialog it uses ForceInitialize, not the ForceLoader that the cry-for-help
		// stage uses.
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceInitialize;
	}
}
