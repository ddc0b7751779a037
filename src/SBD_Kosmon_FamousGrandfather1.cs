/*
 * Runs a character who calls out to the player until clicked, holds a dialog, and then walks off
 * and deactivates itself. DoInit picks the starting state from the saved behaviour state and
 * starts one coroutine, RunMyBehaviour, which checks myState once per loop. OnClickInRange,
 * OnDialogEnded and OnStoppedMoving only change myState, and the coroutine acts on the new value
 * on a later frame. The saved behaviour state moves from "waitforplayer" to "gotoprincipaloffice"
 * when the dialog ends, and from there to GlobalNames.NextBehaviour, which the loader reads to
 * advance the story.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Kosmon_FamousGrandfather1 : StoryBehaviour
{
    /// <summary>
    /// Saved in Actor.State.CurrentBehaviourState and compared in DoInit to choose the starting
    /// state.
    /// </summary>
    public static readonly string StateWaitForPlayer = "waitforplayer";
    public static readonly string StateGoToPrincipalOffice = "gotoprincipaloffice";
    /// <summary>
    /// Shared with the loader, so a reload after the dialog places the actor at the same corridor
    /// spawn point this behaviour saves.
    /// </summary>
    public static readonly string InitiaOutSpawnpoint = "InitiaPurpleOutNav";
   
    MyStates myState;
    Transform windowNav;
    string dialogName;
    /// <summary>
    /// Seconds between the attention animation trigger and the oneliner.
    /// </summary>
    float waitBeforeSpeakingPsst = 1f;
    /// <summary>
    /// Seconds of pause after each oneliner before the player is called again.
    /// </summary>
    float pssstDelayTime = 5f;
    /// <summary>
    /// Alternates between 1 and 2 to build the trigger names "Attention1" and "Attention2".
    /// </summary>
    int attentionAnimIndex = 1;
    string exitInitiaNavpoint = "InitiaPurpleSpawn";
    string toDocNavpoint = "ToDocNav";
    
    /// <summary>
    /// A single group of two oneliner keys; only GetSentence(0) of it is used.
    /// </summary>
    private OnelinerCollection famousGrandfather =
       new OnelinerCollection(new[]
       {
            new[]{"oneliner_Kosmon_Pssst", "oneliner_Kosmon_HeyYou"}
       })
       ;

    enum MyStates { WaitForPlayer, InDialog, GoToInitiaOut, GoToPrincipalOffice, Disappear }

    protected override bool PreLoadOneliners
    {
        get { return true; }
    }

    protected override void DoInit()
    {
        dialogName = Actor.CurrentDialog;
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(dialogName);

        if (Actor.State.CurrentBehaviourState == SBD_Kosmon_FamousGrandfather1.StateWaitForPlayer)
        {
            // The saved spawn point doubles as the window the character turns back to after each
            // call.
            windowNav = GameObject.Find(Actor.State.SpawnPoint).transform;
            myState = MyStates.WaitForPlayer;
            animator.SetBool("Thinking", true);
        }

        if (Actor.State.CurrentBehaviourState == SBD_Kosmon_FamousGrandfather1.StateGoToPrincipalOffice)
        {
            myState = MyStates.GoToPrincipalOffice;
            // The walk still plays in this session because myState is already set; the saved
            // marker is what the loader's IsReadyForNextBehaviour checks.
            Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour; //skip next time
            StateSaveRequest.SaveState(Actor.State);
        }

        StartCoroutine(RunMyBehaviour());
    }

    System.Collections.IEnumerator RunMyBehaviour()
    {
        // The loop ends once the Disappear case deactivates the object.
        while (gameObject.activeSelf)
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
                    // Waits again because the game may have been suspended while the player walked
                    // into range.
                    while (Suspended) { yield return null; }
                    // A click during the wait sets InDialog, so the call is not played over the
                    // dialog.
                    if (myState != MyStates.WaitForPlayer) { break; }
                    
                    string animTrigger = "Attention" + attentionAnimIndex;
                    controller.RotateTowardPlayer();
                    animator.SetTrigger(animTrigger);
                    yield return new WaitForSeconds(waitBeforeSpeakingPsst);
                    StartCoroutine(SpeakOneliner(famousGrandfather.GetSentence(0)));
                    // Toggles the trigger for the next round: 1 becomes 2, and 2 becomes 1.
                    attentionAnimIndex = (attentionAnimIndex == 1) ? 2 : 1;

                    yield return new WaitForSeconds(pssstDelayTime);

                    // Checked again because the player may have clicked during the five-second
                    // pause.
                    if (myState != MyStates.WaitForPlayer) { break; }
                    controller.AlignWithTransform(windowNav);
                   
                    break;
                case MyStates.InDialog:
                    break;
                case MyStates.GoToInitiaOut:
                    animator.SetBool("Thinking", false);
                    GameObject initiaOutNav = GameObject.Find(exitInitiaNavpoint);
                    controller.WalkTo(initiaOutNav.transform.position);
                    // OnStoppedMoving is the only code here that sets Disappear.
                    while (myState != MyStates.Disappear)
                    {
                        yield return null;
                    }
                    //change scene
                    Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
                    Actor.State.SpawnPoint = InitiaOutSpawnpoint;
                    StateSaveRequest.SaveState(Actor.State);
                    break;
                case MyStates.GoToPrincipalOffice:
                    GameObject toDocNav = GameObject.Find(toDocNavpoint);
                    controller.WalkTo(toDocNav.transform.position);
                    while (myState != MyStates.Disappear)
                    {
                        yield return null;
                    }
                    // Reaching this marker makes the loader's IsReadyForNextBehaviour true, and
                    // ForceLoaderCheck lets the story act on it.
                    Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
                    Actor.ForceLoaderCheck();
                    break;
                case MyStates.Disappear:
                    // Waits one frame before deactivating, then ends the coroutine for good.
                    yield return null;
                    Actor.ActorInstance.SetActive(false);
                    yield break;
            }
            yield return null;
        }
    }
    protected override void OnClickInRange()
    {
        // The dialog starts only from WaitForPlayer; while the character is walking away, a click
        // plays a oneliner instead.
        if (myState == MyStates.WaitForPlayer)
        {
            myState = MyStates.InDialog;
            // Subscribed for each dialog start, and removed only when the dialog ends on a node
            // other than 3.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            GameController.Story.StartDialog(dialogName);
        }
        if (myState == MyStates.GoToInitiaOut || myState == MyStates.GoToPrincipalOffice)
        {
            actorOneliners.ActivateOneliner(true);
        }
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != dialogName) { return; }
        // Ending on node 3 returns to calling the player, so they can click to start the dialog
        // again; any other end node commits progress.
        if (args.node == 3)
        {
            myState = MyStates.WaitForPlayer;
            return;
        }
        Actor.Highlighted = false;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        //save to next behaviour (principalOffice)
        Actor.State.CurrentBehaviourState = StateGoToPrincipalOffice;
        // The state is saved through the save request that arrives with the dialog end, not saved
        // directly.
        args.ssr.Add(Actor.State);

        myState = MyStates.GoToInitiaOut;
    }

    void OnStoppedMoving()
    {
        myState = MyStates.Disappear;
    }
}
