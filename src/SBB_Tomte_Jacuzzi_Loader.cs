/*
 * Loader for Tomte's jacuzzi stage in the kobold colony, always active with the honey jacuzzi
 * dialog and the Jacuzzi behaviour.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_Jacuzzi_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get { return true; }
    }
    
    public override bool IsReadyForNextBehaviour {
        // Readiness depends only on the act, whatever the quest state: act 1 gives false, and act
        // 2 hands over to the PlukPluim loader.
        get { return GameController.Story.CurrentAct > 1; }  
    }
    
    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieKoboldColonySceneName;
        Actor.State.CurrentDialog = DialogNames.BA1_TomteHoningJacuzzi;
        Actor.State.SpawnPoint = "TomteSpawn";
        Actor.State.CurrentBehaviour = "SBB_Tomte_Jacuzzi";
    }
    
    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Tomte_PlukPluimMission_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
