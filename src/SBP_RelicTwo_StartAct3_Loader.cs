/*
 * Shows relic two in Metsa with its click dialog and behaviour only after the artefacts talk has
 * finished and while the Say Goodbye quest is unassigned; otherwise the behaviour is empty. It
 * never reports ready, so no next loader is named.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_RelicTwo_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_StigTalksArtefacts) &&
                !QuestMan.IsAssigned(QuestId.PA5_SayGoodbye);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "RelicTwoSpawn";

        if (ActiveInStory)
        {
            var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            // The highlight stays on until the relic two dialog has been finished, and the dialog
            // can still be clicked after that.
            p.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_StigTalksRelicTwo);
            p.DisableHighlightOnDialog = true;
            p.OnClickDialog = DialogNames.PA3_StigTalksRelicTwo;
            Actor.State.CurrentBehaviour = nameof(SBP_RelicTwo_StartAct3);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// The artefacts talk ending forces a loader evaluation, so the relic switches on at once
    /// instead of waiting for some later evaluation.
    /// </summary>
    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA3_StigTalksArtefacts)
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
    }
}
