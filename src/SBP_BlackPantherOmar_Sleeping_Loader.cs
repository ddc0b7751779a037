/*
 * Entered once the gatekeeper sleeps, this loader parks the panther at its sleeping spawn, applies
 * no behaviour parameters and registers no message listeners.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Sleeping omits oneliners, and this state holds until act 5 begins.
/// </summary>
public class SBP_BlackPantherOmar_Sleeping_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_BlackPantherOmar_StartAct5_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		// Act 4 gives false and act 5 gives true.
		get { return GameController.Story.CurrentAct > 4; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BlackPantherOmarSleepingSpawn";
		Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
	}
}
