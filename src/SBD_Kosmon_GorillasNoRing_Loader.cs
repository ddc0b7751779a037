/*
 * Loader that places the actor in the second Dierie scene with the gorilla behaviour and moves on
 * once the teleport dialog is finished.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Kosmon_GorillasNoRing_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA2M2_KosmonNodigtUitUseIconGust);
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
        Actor.State.CurrentScene = GlobalNames.DierieAct2SceneName;
        Actor.State.SpawnPoint = "KosmonSpawn";
        Actor.State.CurrentBehaviour = "SBD_Kosmon_GorillasNoRing";
        StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Clears the loader, dialog and behaviour and returns the actor to the Initia spawn point,
        // leaving no further story step for this actor.
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
        Actor.State.SpawnPoint = "KosmonFamousGrandfatherSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentBehaviourState = string.Empty;
        StateSaveRequest.SaveState(Actor.State);
    }
}
