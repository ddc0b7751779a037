/*
 * Final act 4 state: the drawing table stays at its spawn with no behaviour, and this loader never
 * reports ready.
 */
using Lornevel.Story;

public class SBP_DrawingTable_EndAct4_Loader
    : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = "DrawingTableSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
