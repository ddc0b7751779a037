/*
 * First corridor state for Oculientje, running SB_NoOnelinersBehaviour, until the underwater-gear
 * quest is assigned and the diving-gear loader takes over.
 */
using Lornevel.Story;

public class SBA_Oculientje_Intro_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_FindUnderwaterGear); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "OculientjeGateAquarieIdleSpawn";
        Actor.State.CurrentBehaviour = typeof(SB_NoOnelinersBehaviour).Name;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Oculientje_DivingGear_Loader).Name; }
    }
}
