/*
 * Shows Madame Q repairing the arcade machine in Arcadia. On init, the scene's
 * ArcadiaHendelBehaviour is disabled, its out-of-order object and her hammer are shown, and she
 * plays the fixing animation. She stays highlighted until her current dialog is finished. A dialog
 * end on any node but 6 clears the highlight and saves the NextBehaviour marker. The loader places
 * her here only once the Refectorium dialog is finished and otherwise leaves her in the office
 * with no behaviour. It becomes ready when the Quiz and SearchingForMonocle dialogs are finished
 * and the marker is set.
 */
using Lornevel;
using Lornevel.Story;

using UnityEngine;

public class SBD_MadameQ_SearchingForMonocle : StoryBehaviour
{
    private string dialogName;

    protected override void DoInit()
    {
        // Disable that ugly broken arcadia ball.
        ArcadiaHendelBehaviour arcadiaball = FindObjectOfType(typeof(ArcadiaHendelBehaviour)) as ArcadiaHendelBehaviour;
        // FindObjectOfType returns null when the scene has no such component, and this line would
        // then throw.
        arcadiaball.enabled = false;
        arcadiaball.outOfOrder.SetActive(true);
        transform.FindChildRecursively("Hammer").gameObject.SetActive(true);

        dialogName = Actor.CurrentDialog;

        // Reading the dialog state lets a reload after the dialog come back without the highlight.
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(dialogName);

        animator.SetBool("FixingArcadia", true);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        GameController.Story.StartDialog(dialogName);
    }

    /// <summary>
    /// Handler for dialog being ended.
    /// </summary>
    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Ending on node 6 returns before anything changes, so the listener stays registered, the
        // highlight stays on and the behaviour does not advance.
        if (args.dialog != dialogName || args.node == 6)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        Actor.Highlighted = false;

        // The marker is what IsReadyForNextBehaviour waits for, besides the two finished dialogs.
        Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
        args.ssr.Add(Actor.State);
    }
}

public class SBD_MadameQ_SearchingForMonocle_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.Refectorium);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.Quiz) && GameController.Story.DialogMan.IsDialogFinished(DialogNames.SearchingForMonocle) && Actor.State.CurrentBehaviourState == GlobalNames.NextBehaviour;
        }
    }

    public override void SetActiveStoryState()
    {
        // Re-reads the same Refectorium check, so before that dialog she stays in the office at
        // Inspect with no behaviour.
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.ArcadiaSceneName;
            Actor.State.SpawnPoint = "QRepairingMachine";
            Actor.State.CurrentBehaviour = typeof(SBD_MadameQ_SearchingForMonocle).Name;
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
            Actor.State.SpawnPoint = "Inspect";
            Actor.State.CurrentBehaviour = string.Empty;
        }
        StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Clears every behaviour field and returns her to the office at the Inspect spawn point.
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "Inspect";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentBehaviourState = string.Empty;
        StateSaveRequest.SaveState(Actor.State);
    }
}
