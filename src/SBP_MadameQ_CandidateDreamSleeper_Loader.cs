/// <summary>
/// Places the actor at the ship spawn in Jangwa with a highlighted click dialog. It reports
/// readiness to move on once that same dialog has been finished. The behaviour name set last
/// selects the matching story behaviour.
/// </summary>
public class SBP_MadameQ_CandidateDreamSleeper_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_MadameQ_UsingDreamSleeper_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_MQDreamSleeper); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "MadameQShipSpawn";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.PA1_MQDreamSleeper;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;

		Actor.State.CurrentBehaviour = "SBP_MadameQ_CandidateDreamSleeper";
	}
}
