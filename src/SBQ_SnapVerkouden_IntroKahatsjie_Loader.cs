/*
 * Places Snap at the Kwoet tower exterior. Once the QA5_HeksGeeftMissieCementEnKahatsjie dialog
 * has finished, Snap is highlighted and offers the QA5_SnapKahatsjie dialog. When that dialog has
 * finished, Snap moves to the kettle loader. Before the first dialog has finished, Snap stands at
 * his spawn without a behaviour or dialog.
 */
using Lornevel.Story;

/// <summary>
/// Sets all properties that define the initial dialog about making Kahatsjie
/// </summary>
public class SBQ_SnapVerkouden_IntroKahatsjie_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory
    {
        // The loader becomes active only after a dialog with another character has finished.
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksGeeftMissieCementEnKahatsjie); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Turns true when Snap's own intro dialog has finished.
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SnapKahatsjie); }
    }

    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieKwoetTowerExterior;
        psrActor.SpawnPoint = "SnapVerkoudenSpawn";

        // Scene and spawn are set before this check, so an inactive Snap still appears at the
        // tower.
        if (!ActiveInStory)
        {
            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;
        }
        else
        {
            var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            myBehaviourParameters.OnClickDialog = DialogNames.QA5_SnapKahatsjie;
            myBehaviourParameters.HighlightOnStart = true;
            myBehaviourParameters.DisableHighlightOnDialog = true;
            // Forcing a loader check after the dialog lets the finished intro be noticed straight
            // away.
            myBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_SnapVerkouden_UseIconKettle_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
