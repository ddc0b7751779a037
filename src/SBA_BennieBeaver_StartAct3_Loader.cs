/*
 * Places Bennie Beaver at the Cosmic Mountain waterfall spawn with no behaviour through act three.
 * The loader is ready for SBA_BennieBeaver_StartAct4_Loader once the story reaches act four.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_BennieBeaver_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_BennieBeaver_StartAct4_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = GlobalNames.BeaverWaterfallIdleSpawn;

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
