/*
 * The drawing table idles at its Etcetera spawn with no behaviour until PA4_TurnStoneToFire is
 * assigned, and then the design-drawing loader takes over.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_DrawingTable_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_DrawingTable_DrawUpFireStarterDesign_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA4_TurnStoneToFire);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = "DrawingTableSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
