/*
 * Places the botanic garden gate at its spawn point in the Hydira cave scene, gives it the open
 * behaviour once AA1_StopHydira is assigned, and hands over to the Act 5 loader from Act 5 onward.
 */
using Lornevel.Story;

public class SBA_BotanicGardenGate_StartAct1_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Opens only once AA1_StopHydira is assigned.
    /// </summary>
    protected override bool ActiveInStory => QuestMan.IsAssigned(QuestId.AA1_StopHydira);

    protected override string NextStoryStateLoader => "SBA_BotanicGardenGate_StartAct5_Loader";

    /// <summary>
    /// Checks for Act 5 or later.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
        Actor.State.SpawnPoint = "BotanicGardenGateSpawn";
        // Before that quest is assigned, the gate is still placed but given no behaviour.
        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBA_BotanicGardenGate_Open";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
