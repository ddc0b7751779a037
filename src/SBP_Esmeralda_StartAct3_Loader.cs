/*
 * Places the actor at its Jangwa spawn with no behaviour throughout act 3, and passes to the act 4
 * loader once the act number exceeds 3.
 */
using Lornevel.Story;

public class SBP_Esmeralda_StartAct3_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 3;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_Esmeralda_StartAct4_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "EsmeraldaSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
