/*
 * Places Aras reading at the bar on the cosmic mountain with no behaviour, and moves to the office
 * loader once the mathematical-formula quest is assigned.
 */
using Lornevel.Story;

public class SBA_Aras_AtBarTropical_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Aras_AtOfficeKosmon_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA4_FindMathematicalFormula);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "ArasBarTropicalReadingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
