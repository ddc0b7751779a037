/*
 * The drawing table sits at its Etcetera spawn running the design-drawing behaviour until the
 * design actor carries the drawn flag, and then the end-of-act-4 loader follows.
 */
using Lornevel.Story;

public class SBP_DrawingTable_DrawUpFireStarterDesign_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_DrawingTable_EndAct4_Loader";

    public override bool IsReadyForNextBehaviour => SBP_DrawingTable_DrawUpFireStarterDesign.DrewFireStarterDesign;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = "DrawingTableSpawn";
        Actor.State.CurrentBehaviour = "SBP_DrawingTable_DrawUpFireStarterDesign";
    }
}
