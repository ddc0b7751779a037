/*
 * Puts the actor at Jangwa with no behaviour. Once the design-firestarter dialog has finished, it
 * hands over to the loader that gives the construct-fire-starter quest.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpybondTalksDesignFirestarter); } }
	protected override string NextStoryStateLoader { get { return "SBP_AlienRudy_RudyGivesQuestConstructFireStarter_Loader"; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "AlienRudySpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
