/*
 * Loader that places Tomte at TomteSpawn in the kobold colony with the mushroom use-icon dialog
 * and the BringBackMushrooms behaviour, marked as a quest target. It is always active, becomes
 * ready when the mushroom return quest is completed, and then hands over to the Magenta loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_BringBackMushrooms_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_ReturnMushroom); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieKoboldColonySceneName;
        Actor.State.SpawnPoint = "TomteSpawn";

        Actor.State.CurrentDialog = DialogNames.BA1_TomteUseIconPaddenstoelen;
        Actor.State.CurrentBehaviour = "SBB_Tomte_BringBackMushrooms";
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Tomte_Magenta_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
