/*
 * Drives Speurneus while he waits for the dream-sleeper candidates. A backpack target on him
 * accepts the candidate list, and picking it starts one of two dialogs depending on whether all
 * five candidate dialogs are finished. The DialogEnded listener then either completes the quest
 * and forces a loader check, or recreates the target so the player can try again.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Speurneus_WaitingForCandidates : StoryBehaviour
{
    /// <summary>
    /// Exists only while an item is awaited: OnItemPicked destroys it, and only the feedback branch
    /// of OnDialogEnded creates a new one.
    /// </summary>
    private BackpackItemTarget _target;
    private Actor _pickedActor;

    private bool FoundAllCandidates ()
    {
        var dm = GameController.Story.DialogMan;
        return (
        dm.IsDialogFinished (DialogNames.PA1_BettinaDreamSleeper)
        && dm.IsDialogFinished (DialogNames.PA1_AlienRudyDreamSleeper)
        && dm.IsDialogFinished (DialogNames.PA1_JimmyDreamSleeper)
        && dm.IsDialogFinished (DialogNames.PA1_NyalaDreamSleeper)
        && dm.IsDialogFinished (DialogNames.PA1_MQDreamSleeper)
        );
    }

    protected override void DoInit ()
    {
        Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogEnded);
        CreateTarget ();
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogEnded);
    }

    void CreateTarget ()
    {
        _target = gameObject.AddComponent<BackpackItemTarget> ();
        _target.Init (Info.UseIconAnchor, new ActorId[] { ActorId.DreamCandidateList });
    }

    protected override void OnClickInRange ()
    {
        GameController.Story.DialogMan.StartDialog (DialogNames.PA1_SpeurneusOnClickDreamsleepers);

        base.OnClickInRange ();
    }

    void OnItemPicked (ItemPickedParams ipp)
    {
        Destroy (_target);
        _pickedActor = ipp.pickedItem;
        // All five dream-sleeper dialogs must be finished; if any one is missing, the feedback
        // dialog plays instead.
        if (FoundAllCandidates ())
        {
            GameController.Story.DialogMan.StartDialog (DialogNames.PA1_SpeurneusUseIconDreamsleepers);
        }
        else
        {
            GameController.Story.DialogMan.StartDialog (DialogNames.PA1_SpeurneusFeedbackDreamsleepers);
        }
    }

    void OnDialogEnded (DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA1_SpeurneusUseIconDreamsleepers)
        {
            GameController.Story.BackPack.Remove (_pickedActor.Id, args.ssr);
            GameController.Story.QuestMan.CompleteCondition (QuestId.PA1_FindDreamSleepers, QuestConditions.PA1_FindDreamSleepers.FoundDreamSleepers, args.ssr);
            // The loader check is registered on the same save request that carries the backpack
            // removal and the completed condition.
            args.ssr.AddCallback ((r) => {
                Actor.ForceLoaderCheck ();
            });
        }
        else if (args.dialog == DialogNames.PA1_SpeurneusFeedbackDreamsleepers)
        {
            CreateTarget ();
        }
    }
}
