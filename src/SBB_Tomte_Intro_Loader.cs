/*
 * First loader in Tomte's chain. It is always active and places Tomte at TomteSpawn in the kobold
 * colony with the mission dialog and the Intro behaviour. It hands over to the mushroom return
 * loader once the find-mushroom quest is completed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_Intro_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get { return true;  }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_FindMushroomTomte); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieKoboldColonySceneName;
        Actor.State.CurrentDialog = DialogNames.BA1_TomteGeeftMissie;
        Actor.State.SpawnPoint = "TomteSpawn";
        Actor.State.CurrentBehaviour = "SBB_Tomte_Intro";
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Tomte_BringBackMushrooms_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
