/*
 * Places Kwiet in the tower interior with the screw-mission dialog. His behaviour runs only after
 * SpreadSearchMessage is completed and until RepairCompassKwiet is completed. It never reports
 * ready for a next behaviour.
 */
using Lornevel.Story;

public class SBB_Kwiet_MissionScrew_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA5_SpreadSearchMessage)
                   && !GameController.Story.QuestMan.IsCompleted(QuestId.BA5_RepairCompassKwiet);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadTowerInteriorSceneName;
        Actor.State.CurrentDialog = DialogNames.BA5_KwietGeeftMissieVijs;
        Actor.State.SpawnPoint = "Kwiet";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Kwiet_MissionScrew" : string.Empty;
    }

    public override void SetNextStoryState() { }
}
