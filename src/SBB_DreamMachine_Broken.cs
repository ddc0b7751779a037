using UnityEngine;
using Lornevel;
using Lornevel.Story;
/// <summary>
/// Broken dream machine: accepts moonstone parts dropped from the backpack.
/// </summary>
public class SBB_DreamMachine_Broken : StoryBehaviour {
    BackpackItemTarget target;
    /// <summary>
    /// Dialog node numbers checked in OnDialogFinished; they must match the gatekeeper dialog.
    /// </summary>
    int moonstonesQuestNode = 25; // Depends on dialog (currently only one version of dialog but keep in mind)
    int moonstonesQuestNode2 = 18; // Under second else-if, need to know this to know which node to listen to for a successful drop
    protected override void DoInit() {
        // Before the quest is assigned there is no drop target; the dialog handler creates it
        // later.
        if (GameController.Story.QuestMan.IsAssigned(QuestId.BA2_FindMoonstones)) {
            CreateTarget();
        }
        gameObject.GetComponent<DreamMachineBehaviour>().SwitchStateToBroken();
    }

    private void CreateTarget() {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.MoonStonePart);
    }

    private void OnItemPicked(ItemPickedParams ipp) {
        var moonstonesQuest = GameController.Story.QuestMan.GetQuest(QuestId.BA2_FindMoonstones);
        // Each dropped part completes one condition; drops after completion only remove the item.
        if(!moonstonesQuest.Completed) {
            moonstonesQuest.CompleteNextCondition(ipp.ssr);
        }

        // The part is removed even when the quest is already complete.
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
    }

    private void OnEnable() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    private void OnDisable() {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog == DialogNames.BA2_NapeaGateKeeperFunctie) {
            if (args.node == moonstonesQuestNode || args.node == moonstonesQuestNode2) { // Check if dialognode is the complete condition
                // Guards against a second target when the target already exists.
                if (target == null) {
                    CreateTarget(); // Only happens when dialog is finished without Collecting all moonstones via collecting
                }
            }
        }
    }
    private void OnQuestCompleted(QuestMessageArgs args) {
        // The quest completes on the last condition; this then destroys the target and moves the
        // machine on.
        if (args.quest.Id == (int)QuestId.BA2_FindMoonstones) {
            Actions.PressedButtonAction("CollectedMoonstones");
            GameObject.Destroy(target);
            GameController.Story.DialogMan.StartDialog(DialogNames.BA4_NapeaAlleMaanstenenDone);
            Actor.ForceLoaderCheck();
        }
    }
}
