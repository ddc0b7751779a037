/*
 * Places the actor at the school spawn with the appear behaviour, and hands over to the
 * cry-for-help loader once the appeared flag has been saved.
 */
using Lornevel.Story;

public class SBP_AlienRudy_Act3CryForHelpAppear_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return SBP_AlienRudy_Act3CryForHelpAppear.Appeared;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_AlienRudy_Act3CryFroHelp_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
		Actor.State.SpawnPoint = "AlienRudySpawn";
		Actor.State.CurrentBehaviour = "SBP_AlienRudy_Act3CryForHelpAppear";
	}
}
