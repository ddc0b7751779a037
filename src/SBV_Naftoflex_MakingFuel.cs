/*
 * On init, starts fuel making on Naftoflex and puts the player into the Naftoflex driving state
 * for the length of the running animation. It then starts Aras's done dialog. When that dialog
 * ends, the handler releases the player state and adds a filled jerrycan to the backpack. It also
 * completes the MadeFuel condition and notifies Naftoflex. The state field links the coroutine to
 * the handler.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;

public class SBV_Naftoflex_MakingFuel : StoryBehaviour
{
    private Naftoflex naftoflex;
    private PlayerControllerState state;

    protected override void DoInit()
    {
        naftoflex = GetComponent<Naftoflex>();
        // Without a Naftoflex component neither fuel making nor the coroutine starts.
        if (naftoflex == null) {
            return;
        }
        naftoflex.MakeFuel();
        StartCoroutine(LetPlayerDrive());
    }

    private IEnumerator LetPlayerDrive()
    {
        // The returned state is kept so the dialog handler can resolve it later.
        state = GameController.Instance.PlayerController.SetState(PlayerController.PlayerState.NAFTOFLEX, new Lornevel.NaftoflexStateParameters {
            naftoflexAC = naftoflex.playerDrivingAC,
            drivingPosition = naftoflex.drivingPosition.transform,
            exitPosition = naftoflex.exitPosition.transform,
            animationLength = naftoflex.RunningAnimLength
        });
        // Waits for the same length that was passed as the driving animation length.
        yield return new WaitForSeconds(naftoflex.RunningAnimLength);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA5_ArasBrandstofDone);
        // The listener is added only after the wait, so earlier dialog ends are not seen.
        Lornevel.Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(Lornevel.Story.DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.VA5_ArasBrandstofDone)
        {
            return;
        }
        // Unsubscribes on the first matching dialog, so this handling runs once.
        Lornevel.Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        state.Resolve();
        Lornevel.Story.Actor newActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.FilledJerrycan);
        // A new actor is created from the FilledJerrycan actor found by object id, and that new
        // one goes into the backpack.
        newActor = GameController.Story.ActorMan.CreateNewActor(newActor);
        newActor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA5_MakeFuel, QuestConditions.VA5_MakeFuel.MadeFuel, args.ssr);
        naftoflex.MadeFuel();
    }
}
