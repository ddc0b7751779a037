/*
 * Places Antwan at the Cosmic Mountain beach spawn with no behaviour at the start of act three,
 * and names SBA_Antwan_SaysToGetSuits_Loader as the next state once the recycle-tools quest is
 * completed.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Antwan_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Antwan_SaysToGetSuits_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_GetRecycleTools);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanBeachIdleLandSpawn";

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
