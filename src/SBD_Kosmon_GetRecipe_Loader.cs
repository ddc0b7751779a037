/*
 * Loader that keeps the teacher in the classroom with the recipe behaviour until the recipe dialog
 * is finished, then switches to the ring mission dialog and the gorilla loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Kosmon_GetRecipe_Loader : StoryBehaviourLoader
{
    
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA1M1_3_ReceptBananentaart);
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
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "KosmonTeachNav";
        Actor.State.CurrentBehaviour = "SBD_Kosmon_GetRecipe";
        StateSaveRequest.SaveState(Actor.State);
    }
    public override void SetNextStoryState()
    {
        Actor.State.CurrentDialog = DialogNames.DA2M1_RingMissie;
        // Cleared so the next behaviour starts without leftover state.
        Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = "SBD_Kosmon_GorillasNoRing_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
