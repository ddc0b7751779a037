/*
 * Keeps Poppy idle at her ship spawn on the Cosmic Mountain, with no behaviour, and hands her to
 * the act 5 loader once the current act reaches 5.
 */
using Lornevel.Story;

public class SBA_AtlanticPuffinPoppy_WantsYouToSaveBalthasar_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_AtlanticPuffinPoppy_StartAct5_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Any act from 5 upward counts, so skipping past act 5 still advances her.
            return GameController.Story.CurrentAct >= 5;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "PoppyShipOnBeachIdleSpawn";
        // Unlike Pebbels, Poppy has no dialog at the ship.
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
