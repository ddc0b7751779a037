/*
 * Esmeralda's broken-shop behaviour, split between the actor and the Kameleon object. On init the
 * actor moves to BrokenShopSpawn, Kameleon moves outside the shop, and the controller switches to
 * broken. An in-range click starts the dialog; when it ends, the repair quest is assigned and a
 * backpack target for BranckRope is added to Kameleon. Dropping that item removes it from the
 * backpack and completes the repair condition. Once the save request finishes, the shop is
 * restored.
 */
using UnityEngine;
using UnityEngine.Timeline;
using Lornevel;
using Lornevel.Story;

public class SBB_Esmeralda_RepairShop : EsmeraldaStoryBehaviour {
    GameObject outsideShopSpawn;
    GameObject esmeraldaBroken;

    BackpackItemTarget target;
    protected override void DoInit() {
        // GameObject.Find returns null when no active object has that name, so the scene needs
        // BrokenShopSpawn and EsmeraldaOutsideShop or the next line throws.
        esmeraldaBroken = GameObject.Find("BrokenShopSpawn");
        gameObject.transform.position = esmeraldaBroken.transform.position;
        gameObject.transform.rotation = esmeraldaBroken.transform.rotation;
        outsideShopSpawn = GameObject.Find("EsmeraldaOutsideShop");
        Kameleon.transform.position = outsideShopSpawn.transform.position;
        Kameleon.transform.rotation = outsideShopSpawn.transform.rotation;
        GetComponent<EsmeraldaActorController>().ToggleBroken(true);

        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA2_RepairShopEsmeralda)) {
            Kameleon.AddComponent<ActorHighlight>();
        }
        else {
            // When the quest is already assigned, the target is added at once instead of waiting
            // for the dialog.
            AddTarget(Kameleon);
        }
    }

    private void OnKameleonClicked() {
        if (!GetComponent<ActorInfo>().PlayerIsInRange) {
            return;
        }

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.StartDialog(Actor.State.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.CurrentDialog) {
            return;
        }
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        GameController.Story.QuestMan.AssignQuest(QuestId.BA2_RepairShopEsmeralda, args.ssr);
        ActorHighlight highlight = Kameleon.GetComponent<ActorHighlight>();
        if (highlight != null) {
            highlight.enabled = false;
        }

        AddTarget(Kameleon);
    }

    private void AddTarget(GameObject kameleon) {
        target = kameleon.AddComponent<BackpackItemTarget>();
        // Item-picked handling is pointed at this actor's object, which defines OnItemPicked,
        // rather than at Kameleon, which holds the target.
        target.itemPickedTarget = gameObject;
        target.Init(UseIconObject.transform, ActorId.BranckRope);
    }

    private void OnItemPicked(ItemPickedParams ipp) {
        Destroy(target);

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(
            QuestId.BA2_RepairShopEsmeralda,
            QuestConditions.BA2_RepairShopEsmeralda.RepairedEsmeraldaShop,
            ipp.ssr
        );

        // Placement, the loader check and the follow-up dialog wait for the save request, so they
        // run after the backpack and quest changes are recorded.
        ipp.ssr.AddCallback((StateSaveRequest result) => {
            Transform spawn = GameObject.Find("EsmeraldaSpawn").transform;
            transform.position = spawn.position;
            transform.rotation = spawn.rotation;
            Actor.ForceLoaderCheck();
            actorOneliners.enabled = true;
            ActorController.ToggleBroken(false);
            // The GameObject.Find lookups inside this callback need EsmeraldaSpawn and
            // EsmeraldaInsideShop to exist in the scene.
            Kameleon.transform.position = GameObject.Find("EsmeraldaInsideShop").transform.position;
            Kameleon.transform.rotation = Quaternion.identity;
            GameController.Story.StartDialog(DialogNames.BA2_EsmeraldaUseIconTakkentouw);
        });
    }
}
