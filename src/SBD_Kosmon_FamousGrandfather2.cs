/*
 * Runs the second grandfather scene: the character calls the player until clicked, holds a dialog,
 * then walks to a fixed navpoint and stays there in the Thinking pose. DoInit starts at waiting
 * unless the saved state is NextBehaviour, in which case it goes straight to the idle
 * StareThroughWindow state. A single coroutine polls myState for the whole life of the object, and
 * the click, dialog-end and stopped-moving handlers only change myState.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class SBD_Kosmon_FamousGrandfather2 : StoryBehaviour
{

    MyStates myState;
    string dialogName; 

    float pssstDelayTime = 5f;

    /// <summary>
    /// Used both as the walk target and as the saved spawn point, so a reload after the dialog
    /// places the actor where its walk ends.
    /// </summary>
    string diagFinishedNav = "DirecteurWork";

    private OnelinerCollection famousGrandfather2 =
       new OnelinerCollection(new[]
       {
            new[]{"oneliner_Kosmon_Pssst", "oneliner_Kosmon_HeyYou"}
       })
       ;

    int attentionIndex = 1;
    float waitBeforeSpeakingPsst = 1f;

    enum MyStates { WaitForPlayer, InDialog, GotoBench, StareThroughWindow}

    protected override bool PreLoadOneliners
    {
        get { return true; }
    }
    protected override void DoInit()
    {
        dialogName = Actor.CurrentDialog;
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(dialogName);

        // Any other saved value, including the empty one set by the previous loader, starts the
        // waiting loop.
        if (Actor.State.CurrentBehaviourState != GlobalNames.NextBehaviour)
        {
            myState = MyStates.WaitForPlayer;
        }
        else
        {
            myState = MyStates.StareThroughWindow;
        }
        StartCoroutine(RunMyBehaviour());
    }

    System.Collections.IEnumerator RunMyBehaviour()
    {
        while (true)
        {
            while (Suspended)
            {
                yield return null;
            }
            switch (myState)
            {
                case MyStates.WaitForPlayer:
                    while (!MonoSingleton<GameController>.Instance.HasPlayer||!PlayerIsInRange) //wait until in range
                    {
                        yield return null;
                    }
                    while (Suspended) { yield return null; }
                    // The trigger alternates between "Attention1" and "Attention2" on each round
                    // through the toggle below.
                    string animTrigger = "Attention" + attentionIndex;
                    animator.SetTrigger(animTrigger);
                    yield return new WaitForSeconds(waitBeforeSpeakingPsst);
                    StartCoroutine(SpeakOneliner(famousGrandfather2.GetSentence(0)));
                    attentionIndex = (attentionIndex == 1) ? 2 : 1;

                    yield return new WaitForSeconds(pssstDelayTime);
                    break;
                case MyStates.InDialog:
                    break;
                    
                case MyStates.GotoBench:
                    GameObject nav = GameObject.Find(diagFinishedNav);
                    controller.WalkTo(nav.transform.position);
                    // Waits for OnStoppedMoving; after that the Thinking pose is set once and
                    // later loops idle in StareThroughWindow.
                    while (myState != MyStates.StareThroughWindow)
                    {
                        yield return null;
                    }
                    animator.SetBool("Thinking", true);
                    break;
                case MyStates.StareThroughWindow:
                    break;
            }
            yield return null;
        }
    }

    protected override void OnClickInRange()
    {
        if (myState == MyStates.WaitForPlayer)
        {
            myState = MyStates.InDialog;
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            GameController.Story.StartDialog(dialogName);
        }
        // After the dialog, clicks play a oneliner instead of restarting it.
        if (myState == MyStates.StareThroughWindow || myState == MyStates.GotoBench)
        {
            actorOneliners.ActivateOneliner(true);
        }
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != dialogName) { return; }
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Actor.Highlighted = false;
        // Marks the behaviour done and moves the spawn point, both saved through the dialog's save
        // request.
        Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
        Actor.State.SpawnPoint = diagFinishedNav;
        args.ssr.Add(Actor.State);

        myState = MyStates.GotoBench;
    }

    void OnStoppedMoving()
    {
        myState = MyStates.StareThroughWindow;
    }
}
