/*
 * Keeps the puffin Pebbels idle on the cosmic mountain beach spawn with no behaviour until act 3,
 * when the next loader takes over.
 */
using UnityEngine;

public class SBA_AtlanticPuffinPebbels_StartAct2_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_AtlanticPuffinPebbels_StartAct3_Loader"; } }
    public override bool IsReadyForNextBehaviour
	{
		get { 
			return GameController.Story.CurrentAct >= 3;
		}
	}
    public override void SetActiveStoryState()
    {
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "PebbelsBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
