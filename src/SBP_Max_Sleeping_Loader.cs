/*
 * Shows Max at MaxSleepingSpawn in Jismondi with SB_NoOnelinersBehaviour until the current act
 * exceeds 4: act 4 keeps him here, act 5 moves to SBP_Max_StartAct5_Loader.
 */
using Lornevel;

public class SBP_Max_Sleeping_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Max_StartAct5_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MaxSleepingSpawn";
		Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
	}

}
