/*
 * Gives Aras a click dialog about the colour key in the office, highlighted until that dialog has
 * finished, with a forced loader evaluation after the dialog. The hand-over to the puzzle loader
 * waits for the colour-key puzzle item in the backpack. An item-collected listener, live from
 * Awake to OnDestroy, re-runs the loader check when that item is picked up.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Aras_TalkingAboutColorKey_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Aras_HelpingSolvingColorKeyPuzzle_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ColorKeyPuzzle);
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_ArasColorKey);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "ArasNavigatiaReadingSpawn";
        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Highlight follows ActiveInStory, so it is off once the colour-key dialog has finished.
        behaviourParams.HighlightOnStart = (ActiveInStory);
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.OnClickDialog = DialogNames.AA4_ArasColorKey;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    private void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        // Only the puzzle item, the ready condition, triggers a check; other collected items are
        // ignored.
        if (args.actor.ActorId == ActorId.ColorKeyPuzzle)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
