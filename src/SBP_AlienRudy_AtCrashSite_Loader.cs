/*
 * Puts the actor at its crash-site spawn with no behaviour, and reports readiness for the next
 * loader once the dream machine quest is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_AtCrashSite_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_AlienRudy_InCorridor_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA1_MakeDreamMachine); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "AlienRudySpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
