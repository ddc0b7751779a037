/*
 * Keeps Madame Q in the Q office with the mission behaviour until the binoculars-mission dialog is
 * finished. After that it clears her dialog, behaviour state, loader and behaviour name, and parks
 * her at the "Inspect" spawn in the same office. No follow-up loader is named.
 */
using UnityEngine;

public class SBD_MadameQ_DierieMission_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA1M1_VoederVerrekijkerMissie);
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
        Actor.State.SpawnPoint = "DierieMission";
        Actor.State.CurrentBehaviour = "SBD_MadameQ_DierieMission";
		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        Actor.State.CurrentDialog = string.Empty;
		Actor.State.CurrentBehaviourState = string.Empty;
		Actor.State.Loader = string.Empty;
		
        // The scene is set again even though it matches the active state's scene, so this state
        // does not rely on an earlier call.
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "Inspect";
        Actor.State.CurrentBehaviour = string.Empty;
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
