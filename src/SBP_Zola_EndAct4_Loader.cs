/*
 * Places the actor with Omar in Jismondi with no behaviour. Once the act is above 4, it hands over
 * to the act 5 loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_EndAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Zola_StartAct5_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 4; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "ZolaWithOmarSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
