/*
 * Loader for the second grandfather behaviour: the actor stays in the office until that dialog is
 * finished, and the story moves on once two dialogs are both finished.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Kosmon_FamousGrandfather2_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Both dialogs are required; with only FamousGrandfather2 finished, this loader stays
            // in place while ActiveInStory is already false.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AboutKwetons) && GameController.Story.DialogMan.IsDialogFinished(DialogNames.FamousGrandfather2);
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            // After the dialog, the actor is placed at the Initia spawn point with no behaviour.
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.FamousGrandfather2);
        }
    }
    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
            Actor.State.SpawnPoint = "DirecteurTalk";
            Actor.State.CurrentBehaviour = "SBD_Kosmon_FamousGrandfather2";
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
            Actor.State.SpawnPoint = "KosmonFamousGrandfatherSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
        StateSaveRequest.SaveState(Actor.State);
    }
    public override void SetNextStoryState()
    {
        // The next loader is named by a string, so it must match that loader's class name.
        Actor.State.CurrentDialog = DialogNames.PINCodes;
        Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = "SB_Kosmon_PINCodes_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
