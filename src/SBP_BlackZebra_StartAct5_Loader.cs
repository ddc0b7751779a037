/// <summary>
/// Places the actor at its Jismondi spawn with no behaviour, and never hands over to another
/// loader.
/// </summary>
public class SBP_BlackZebra_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BlackZebraSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
