/*
 * Places Bettina at her spawn in the PlanetapieNdotoKoloni scene with no behaviour, and becomes
 * ready for the act 5 loader once the current act is above 4.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Bettina_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Bettina_StartAct5_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct > 4; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "BettinaSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
