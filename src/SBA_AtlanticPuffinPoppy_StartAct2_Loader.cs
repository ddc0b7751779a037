/*
 * Keeps the puffin Poppy idle on the cosmic mountain beach spawn with no behaviour until act 3,
 * when the next loader takes over.
 */
using UnityEngine;

public class SBA_AtlanticPuffinPoppy_StartAct2_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_AtlanticPuffinPoppy_StartAct3_Loader"; } }
    public override bool IsReadyForNextBehaviour
	{
		get { 
			return GameController.Story.CurrentAct >= 3;
		}
	}
    public override void SetActiveStoryState()
    {
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "PoppyBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
