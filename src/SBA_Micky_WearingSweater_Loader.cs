/*
 * Seats Micky idle in the ice world, with the sweater shown and the spots hidden. Once the
 * bring-them-home quest is completed, it hands over to the back-home loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Micky_WearingSweater_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Micky_BackHome_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "MickyIceWallIdle_SittingSpawn";
        Actor.State.CurrentBehaviour = typeof(SBA_MickyAndKwicky_WearingSweater).ToString();
    }
}
