/*
 * Keeps the panda bear idle with no behaviour on the cosmic mountain. Once the current act is 3 or
 * higher, it names the panda bear act 3 loader as next.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Panda_StartAct2_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_PandaBear_StartAct3_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 3;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "PandaBearIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
