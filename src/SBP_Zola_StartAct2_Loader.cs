/*
 * Zola stands at the moving-stone spawn with PA2_ZolaMovesStone as her click dialog and is
 * highlighted until it finishes. She advances to the stone-moves loader once
 * SBP_JangwaSwitch_PullSwitch.Pulled is true, whether or not the dialog has been seen.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Zola_StoneMoves_Loader";
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_ZolaMovesStone);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return SBP_JangwaSwitch_PullSwitch.Pulled;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "ZolaMovingStoneSpawn";

        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA2_ZolaMovesStone;
        parameters.HighlightOnStart = ActiveInStory;
        parameters.DisableHighlightOnDialog = true;
        // After the dialog a loader check runs, but Zola moves on only if the switch is also
        // pulled.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    void Awake()
    {
        Messenger.AddListener(SBP_JangwaSwitch_PullSwitch.PulledSwitchMessage, OnPulledSwitch);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(SBP_JangwaSwitch_PullSwitch.PulledSwitchMessage, OnPulledSwitch);
    }

    /// <summary>
    /// Every switch message forces a check without testing Pulled here; IsReadyForNextBehaviour
    /// makes that decision.
    /// </summary>
    void OnPulledSwitch()
    {
        Actor.ForceLoaderCheck();
    }
}
