/*
 * Places the actor at the shrine spawn with a highlighted dialog that assigns the gate quest and
 * re-runs the loader afterwards. Once that quest is assigned, the loader hands over to the
 * teleport-away loader.
 */
using Lornevel.Story;

public class SBP_Zola_WantsYouToOpenTheGate_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_Zola_TeleportsAwayWithHerNewTelepolser_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.PA2_OpenGateMetsaShrine);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "ZolaTabletShrineSpawn";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.PA2_ZolaGivesQuestOpenGateMetsaShrine;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_OpenGateMetsaShrine);
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
