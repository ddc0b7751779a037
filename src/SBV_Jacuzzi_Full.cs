/*
 * Controls the full jacuzzi. The cork becomes clickable once the VA3_GetLetter quest is assigned
 * and the VA3_SiboldIjzer dialog has finished; this is checked at init and also caught later
 * through the DialogEnded message. Clicking the cork puts the Cork actor into the backpack, clears
 * the cork flag and the water level, and saves all of it in one request. A coroutine then waits
 * out the drain animation, hides the water effect, starts Sibold's panic animation and forces a
 * loader check on both actors.
 */
using System.Collections;
using Lornevel.Story;
using Lornevel;
using UnityEngine;

public class SBV_Jacuzzi_Full : JacuzziStoryBehaviour
{

    protected override void DoInit()
    {
        base.DoInit();

        // Both conditions must already hold at init; if the dialog ends later, OnDialogFinished
        // enables the cork instead.
        bool assignedQuest = GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetLetter);
        bool finishedDialog = GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA3_SiboldIjzer);
        jacuzzi.MakeCorkClickable(assignedQuest && finishedDialog);
    }

    void Awake()
    {
        // The listener is registered in Awake and removed in OnDestroy, so it stays active even
        // while the component is disabled.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA3_SiboldIjzer)
        {
            jacuzzi.MakeCorkClickable(true);
        }
    }

    protected override void OnCorkClicked()
    {
        // The save request is created before any change and executed only after the backpack add
        // and the field updates, so they are written together.
        StateSaveRequest ssr = new StateSaveRequest(Actor.State, false);
        Actor corkActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Cork);
        corkActor.AddToBackPack(ssr, AddToBackpackAcquireOption.Never);
        jacuzzi.SetWaterEffectVisible(true);
        InsertedCork = false;
        WaterLevel = 0;
        ssr.Execute();
        UpdateVisually();
        Actions.PressedButtonAction("RemovedCork");
        StartCoroutine(DoWaitUntillJacuzziEmpty());
    }

    IEnumerator DoWaitUntillJacuzziEmpty()
    {
        // Keeps the water effect visible for exactly jacuzzi.waterAnimationTime seconds; for
        // example, 3 means a three-second drain.
        yield return new WaitForSeconds(jacuzzi.waterAnimationTime);
        jacuzzi.SetWaterEffectVisible(false);

        Actor sibold = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Sibold);
        sibold.ActorInstance.gameObject.GetComponent<Sibold>().GoToPanicAnim();
        // Both loaders are re-evaluated, so Sibold and the jacuzzi can each move on now that the
        // water is gone.
        sibold.ForceLoaderCheck();
        Actor.ForceLoaderCheck();
    }

}
