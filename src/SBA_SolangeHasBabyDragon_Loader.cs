/*
 * Places Solange at the jungle tree with a highlighted baby-dragon dialog and the behaviour named
 * "SBA_Solange_HasBabyDragon". It reports ready for the can-be-put-to-sleep loader once the
 * catching-snakes book actor's "bookread" flag is true.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_SolangeHasBabyDragon_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Solange_CanBePutToSleep_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return HasReadBook(); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SolangeJungleTreeIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA5_SolangeHasBabyDragon;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // This is set after ApplyBehaviourParameters, so this name is the one left in the state.
        // That behaviour is the one that moves the book into place after a dialog.
        Actor.State.CurrentBehaviour = "SBA_Solange_HasBabyDragon";
    }

    bool HasReadBook ()
    {
        return GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.Book_CatchingSnakes).State.GetBool("bookread");
    }
}
