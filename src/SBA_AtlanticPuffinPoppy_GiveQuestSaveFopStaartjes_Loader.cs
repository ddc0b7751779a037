/*
 * Places Poppy at the plastic-beach spawn with no behaviour and no dialog or quest actions. The
 * loader only waits for act four to hand over to SBA_AtlanticPuffinPoppy_StartAct4_Loader.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_AtlanticPuffinPoppy_GiveQuestSaveFopStaartjes_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_AtlanticPuffinPoppy_StartAct4_Loader).Name; }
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
        Actor.State.SpawnPoint = GlobalNames.PoppyPlasticBeachIdleSpawn;

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
