/*
 * Lets the player hand one of four suits to this actor: DoInit attaches a BackpackItemTarget for
 * them, and each pick removes that target. Only FireProofSuitUnidentified is accepted. One state
 * save swaps it for the FireProofSuit actor and gives the other suits the OrdinarySuit AltLocaKey.
 * After that save a dialog plays, and its end teleports the actor. Any other suit plays
 * VA4_MadameQWrongSuit, and the end of that dialog recreates the target.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_MadameQ_WaitingOnFireProofSuit : StoryBehaviour
{
    private static readonly ActorId[] suits =
    {
        ActorId.SuitOne,
        ActorId.SuitTwo,
        ActorId.SuitThree,
        ActorId.FireProofSuitUnidentified
    };

    private const string IdentifiedSuitKey = "OrdinarySuit";

    private BackpackItemTarget target;

    protected override void DoInit()
    {
        CreateTargetIfNeeded();
        actorOneliners.enabled = true;
    }

    private void CreateTargetIfNeeded()
    {
        if (target == null)
        {
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.Init(Info.UseIconAnchor, suits);
        }
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        // Removed on every pick. Once destroyed, Unity's == null check on target is true, which is
        // what lets CreateTargetIfNeeded add a new one after the wrong-suit dialog.
        Destroy(target);
        Actor pickedSuit = pickedParams.pickedItem;

        if (pickedSuit.ActorId == ActorId.FireProofSuitUnidentified)
        {
            OnCorrectSuitGiven(pickedSuit);
            return;
        }

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA4_MadameQWrongSuit);
    }

    private void OnCorrectSuitGiven(Actor pickedSuit)
    {
        // One request collects the backpack removal, the addition and the three suit states, so a
        // single Execute saves them and OnSuitSwitchSaved runs once.
        StateSaveRequest ssr = new StateSaveRequest();
        GameController.Story.BackPack.Remove(pickedSuit.Id, ssr);

        Actor fireproofSuitActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.FireProofSuit);
        GameController.Story.BackPack.Add(fireproofSuitActor, ssr);

        foreach (ActorId suitId in suits)
        {
            if (suitId == ActorId.FireProofSuitUnidentified) continue;
            Actor suitActor = GameController.Story.ActorMan.FindActorByObjectId(suitId);
            suitActor.State.AltLocaKey = IdentifiedSuitKey;
            ssr.Add(suitActor.State, false);
        }

        ssr.Execute(OnSuitSwitchSaved);
    }

    private void OnSuitSwitchSaved(StateSaveRequest obj)
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA4_MQGeeftMissieBewijzen);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        if (args.dialog == DialogNames.VA4_MadameQWrongSuit)
        {
            CreateTargetIfNeeded();
        }

        if (args.dialog == DialogNames.VA4_MQGeeftMissieBewijzen)
        {
            InitiateTeleport(Actor.ForceInitialize); // In order to update the actor loader
        }
    }
}
