/*
 * Keeps Madame Q wandering in the Q office until three dialogs are finished. It then gives her the
 * binoculars-mission dialog, marks her as a quest giver, hands her to the DierieMission loader and
 * saves.
 */
using UnityEngine;

public class SBD_MadameQ_DragonsAndClothes_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // All three dialogs are required, including Kosmon's IntroMonocle, so this step cannot
            // advance before Kosmon's introduction chain reaches that dialog.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AboutDragonsAndClothes)
				&& GameController.Story.DialogMan.IsDialogFinished(DialogNames.AboutKwetons)
				&& GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroMonocle);
        }
    }
    
    protected override bool ActiveInStory
    {
        get
        {
            return true;
       }
    }
    
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQDragonsClothesSpawn";
        Actor.State.CurrentBehaviour = "SBD_MadameQ_DragonsAndClothes";
		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        Actor.State.CurrentDialog = DialogNames.DA1M1_VoederVerrekijkerMissie;
		Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = "SBD_MadameQ_DierieMission_Loader";
        // The quest-giver status set here is what the DierieMission behaviour later sets to
        // Inactive when the mission dialog ends.
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
