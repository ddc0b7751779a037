/*
 * Shows Morten asleep at MortenSleepingSpawn in Jismondi, with oneliner group 1, until the story
 * reaches act 5; act 4 gives false and act 5 gives true.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Morten_IsSleeping_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Morten_StartAct5_Loader"; } }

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
		Actor.State.SpawnPoint = "MortenSleepingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.OnelinerGroup = 1;
	}

	/// <summary>
	/// Reset the OnelinerGroup before loading the next state.
	/// </summary>
	public override void SetNextStoryState()
	{
		// Reset before calling the base, so the next state starts from group 0 rather than the
		// sleeping group.
		Actor.State.OnelinerGroup = 0;

		base.SetNextStoryState();
	}
}
