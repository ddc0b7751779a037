/*
 * Places the easel idle on the Cosmic Mountain beach with no behaviour. It is ready for the
 * painting loader once AA2_RecoverHarpFromHydira is completed.
 */
using Lornevel.Story;

public class SBA_Schildersezel_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Schildersezel_GivesPaintingSpybond_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SchildersezelBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
