/*
 * Places Balthasar's ship at the broken-ship spawn on Cosmic Mountain with no behaviour until the
 * story reaches act four, then names SBA_BalthasarShip_StartAct4_Loader as the next state.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_BalthasarShip_AtBeach_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_BalthasarShip_StartAct4_Loader).Name; }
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
        Actor.State.SpawnPoint = "BalthasarShipBroken";

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
