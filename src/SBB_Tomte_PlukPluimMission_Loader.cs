/*
 * Switches Tomte between two placements based on one flag, whether the mushroom quest is
 * completed. While it is open, he stands at the kobold colony with the mission dialog and
 * behaviour; afterwards he stands at the lazy beehive jacuzzi spawn with neither. ActiveInStory
 * and IsReadyForNextBehaviour are exact opposites, so readiness becomes true exactly when the
 * quest completes.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_PlukPluimMission_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_PickMagentaMushroom);
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA2_PickMagentaMushroom);
        }
    }
 
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.BoomenieKoboldColonySceneName : GlobalNames.BoomenieLazyBeehiveSceneName;
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA2_TomteGeeftMissiePP : string.Empty;
        Actor.State.SpawnPoint = ActiveInStory ? "TomtePlukPluimSpawn" : "TomteInsideJacuzziSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Tomte_PlukPluimMission" : string.Empty;
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Tomte_BeeSting_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
