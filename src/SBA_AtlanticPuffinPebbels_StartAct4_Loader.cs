/*
 * Places Pebbels idle on the beach with no behaviour, and moves to the save-Balthasar loader only
 * when both the Micky-and-Kwicky quest and the far-away glass quest are complete, in either order.
 */
using Lornevel.Story;

public class SBA_AtlanticPuffinPebbels_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_AtlanticPuffinPebbels_WantsYouToSaveBalthasar_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome) && QuestMan.IsCompleted(QuestId.AA4_MakeFarAwayGlass);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "PebbelsBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
