/// <summary>
/// Keeps Oculientje idle at the Aquarie gate in the corridor scene with no behaviour. From act 4 on
/// it is ready for the act 4 loader.
/// </summary>
public class SBA_Oculientje_StartAct3_Loader : StoryBehaviourLoader
{	
	protected override string NextStoryStateLoader { get { return "SBA_Oculientje_StartAct4_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "OculientjeGateAquarieIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
