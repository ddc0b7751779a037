/*
 * Places QDog at the Port Aquas idle spawn with an iron-drums click dialog. It reports ready for
 * the need-drums loader once the backpack holds an iron drum actor.
 */
using UnityEngine;

public class SBA_QDog_AskHelp_loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_QDog_NeedDrums_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.IronDrum); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA5_QAnimalsOnClickIronDrums;
        // Highlight depends on whether that dialog has finished, so after it has been heard QDog
        // starts unhighlighted on later setups.
        parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(parameters.OnClickDialog);
        parameters.DisableHighlightOnDialog = true;
    }
}
