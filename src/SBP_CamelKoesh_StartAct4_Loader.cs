/*
 * Places the camel at its spawn in the PlanetapieJangwa scene with no behaviour, and never reports
 * readiness for a next loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_CamelKoesh_StartAct4_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "CamelKoeshSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
		// For example, act 4 gives oneliner group 0, and act 5 or later gives 1.
		Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 5 ? 0 : 1;
	}
}
