/*
 * Handles Madame Q's first meeting in the Biblia scene. She plays a reading animation, and until
 * the intro dialog is done both she and her book are highlighted. A click freezes the book's
 * animation and starts her current dialog. When that dialog ends, the animation resumes, the
 * IntroMadameQ condition of the explore quest completes and the NextBehaviour marker is saved to
 * her state. The loader reports readiness once that marker and the finished IntroMadameQ dialog
 * are both present, then hands her over to the telepolser loader with a quest-target icon.
 */
using Lornevel;
using Lornevel.Story;

using UnityEngine;

public class SBD_MadameQ_IntroMadameQ : StoryBehaviour
{
    private string dialogName;
    private GameObject book;

    protected override void DoInit()
    {
        book = transform.FindChildRecursively("Book").gameObject;
        dialogName = Actor.CurrentDialog;

        // The marker is saved at dialog end, so a reload after the dialog skips both the highlight
        // and the book's highlight component.
        if (Actor.State.CurrentBehaviourState != GlobalNames.NextBehaviour)
        {
            Actor.Highlighted = true;

            book.AddComponent<ActorHighlight>();
        }

        animator.SetTrigger("Reading");
    }

    protected override void OnClickInRange()
    {
        // Iterating an Animation yields its AnimationStates; speed 0 pauses each one for the
        // dialog, and OnDialogEnded sets them back to 1.
        foreach (AnimationState anim in book.GetComponent<Animation>())
        {
            anim.speed = 0;
        }

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        GameController.Story.StartDialog(dialogName);
    }

    /// <summary>
    /// Handler for dialog being ended.
    /// </summary>
    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Other dialogs ending are ignored and the listener stays registered.
        if (args.dialog != dialogName)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        foreach (AnimationState anim in book.GetComponent<Animation>())
        {
            anim.speed = 1;
        }

        ActorHighlight hl = book.GetComponent<ActorHighlight>();
        // The component is only added when the marker was unset at init, so it can be missing
        // here.
        if (hl != null)
        {
            hl.enabled = false;
        }

        GameController.Story.QuestMan.CompleteCondition(
            QuestId.DA1_ExploreLornevel,
            QuestConditions.DA1_ExploreLornevel.IntroMadameQ,
            args.ssr);

        Actor.Highlighted = false;

        // The marker and the Inactive icon are saved in the dialog's save request; the loader
        // reads the marker through IsReadyForNextBehaviour.
        Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        args.ssr.Add(Actor.State);
    }
}

public class SBD_MadameQ_IntroMadameQ_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroMadameQ) &&
                Actor.State.CurrentBehaviourState == GlobalNames.NextBehaviour;
        }
    }

    protected override bool ActiveInStory => true;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
        Actor.State.SpawnPoint = "spawn_npc";
        Actor.State.CurrentBehaviour = typeof(SBD_MadameQ_IntroMadameQ).Name;

        StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Sets the dialog and loader that SBD_MadameQ_IntroTelepolser and its loader read next.
        Actor.State.CurrentDialog = DialogNames.IntroTelepolserRoomsAndSp0rn0s;
        Actor.State.CurrentBehaviourState = string.Empty;

        Actor.State.Loader = typeof(SBD_MadameQ_IntroTelepolser_Loader).Name;
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;

        StateSaveRequest.SaveState(Actor.State);
    }
}
