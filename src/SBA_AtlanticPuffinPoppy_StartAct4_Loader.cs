/*
 * Places Poppy idle on the beach with no behaviour, and moves to Poppy's save-Balthasar loader
 * once both the Micky-and-Kwicky and the far-away glass quests are complete.
 */
using Lornevel.Story;

public class SBA_AtlanticPuffinPoppy_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_AtlanticPuffinPoppy_WantsYouToSaveBalthasar_Loader";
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
        Actor.State.SpawnPoint = "PoppyBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
