/*
 * Sets Napea's Curon scene position for the dream-guardian stage. It hands over to the
 * FindSilverParticles loader once the act passes 1.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Napea_DreamGuardian_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // Active until the minigame-won dialog has been finished.
        get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA1_IndienMinigameWon); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;

        // While the stage is active, she waits at NapeaAnimalQueue with the mission dialog and
        // behaviour. Afterwards she stands at NapeaOnelinerSpawn with neither.
        if (ActiveInStory)
        {
            Actor.State.CurrentDialog = DialogNames.BA1_NapeaGeeftMissieDroombewaarder;
            Actor.State.CurrentBehaviour = "SBB_Napea_DreamGuardian";
            Actor.State.SpawnPoint = "NapeaAnimalQueue";
        }
        else
        {
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.SpawnPoint = "NapeaOnelinerSpawn";
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Napea_FindSilverParticles_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
