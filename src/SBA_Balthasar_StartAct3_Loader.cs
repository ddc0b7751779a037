/*
 * Places Balthasar at the cave sleep spawn on Cosmic Mountain with no behaviour, and hands over to
 * SBA_Balthasar_MopingAtTheBar_Loader once the flamingos-off-stage quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Balthasar_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Balthasar_MopingAtTheBar_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_GetFlamingosOffStage);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = GlobalNames.BalthasarCaveSleepSpawn;

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
