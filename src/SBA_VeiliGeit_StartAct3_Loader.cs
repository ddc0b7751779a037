/*
 * Keeps VeiliGeit idle at the cabinet desk spawn in the Aquatic Lab, with no behaviour, until act
 * 4 or later, then hands off to the act 4 loader.
 */
using Lornevel.Story;

public class SBA_VeiliGeit_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_VeiliGeit_StartAct4_Loader).Name; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
