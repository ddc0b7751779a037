/*
 * Puts Calypso Jack toasting in Port Aquas with the bartender behaviour until act 5.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_CalypsoJack_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_CalypsoJack_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "CalypsoJackPortAquasToastingSpawn";

		// The returned parameters are applied but not changed here.
		ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        Actor.State.CurrentBehaviour = "SBA_CalypsoJack_PortAquasBartender";
	}

}
