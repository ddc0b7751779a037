/// <summary>
/// Active once Sibold's lever dialog has finished. It places the frog in the swamp, highlighted and
/// with the meditation dialog on click. SBV_Frog_Meditating sets the WentInBackpack flag, which
/// makes this loader ready and hands the frog to the travelling loader.
/// </summary>
public class SBV_Frog_Meditating_Loader : StoryBehaviourLoader {

    protected override bool ActiveInStory {
        get {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_SiboldHerstelHendel);
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return Actor.State.GetBool(SBV_Frog_Meditating.WentInBackpack);
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "ZenkikkerSpawnPoint";

        // When inactive, the frog is still placed in the swamp but carries no behaviour.
        if (!ActiveInStory) {
            Actor.State.CurrentBehaviour = string.Empty;
        }
        else {
            DefaultStoryBehaviourParameters behaviourParam = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.OnClickDialog = DialogNames.VA5_FrogMeditation;
            behaviourParam.HighlightOnStart = true;

            // Attaches the behaviour that sets WentInBackpack after the dialog.
            Actor.State.CurrentBehaviour = "SBV_Frog_Meditating";
        }

    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBV_Frog_TravellingWithPlayer_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

}
