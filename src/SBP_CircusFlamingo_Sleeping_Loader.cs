/*
 * The flamingo comes here straight from its unfrozen loader when the gatekeeper sleeps, and it
 * stays at its sleeping spawn for the rest of act 4.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The sleeping flamingo shows no oneliners until act 5.
/// </summary>
public class SBP_CircusFlamingo_Sleeping_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_CircusFlamingo_StartAct5_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		// For example, act 5 or act 6 returns true.
		get { return GameController.Story.CurrentAct > 4; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "CircusFlamingoSleepingSpawn";
		Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
	}
}
