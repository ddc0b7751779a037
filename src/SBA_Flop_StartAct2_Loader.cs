/// <summary>
/// Opens act 2 with the actor idle at its spawn in the abyss, with no behaviour, until the story
/// reaches act 3 or later.
/// </summary>
public class SBA_Flop_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Flop_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "FlopDinoIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
