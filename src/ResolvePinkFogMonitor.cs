using System.Linq;
using Lornevel;
using Lornevel.Story;

public class ResolvePinkFogMonitor : QuestMonitor {

  private static readonly QuestId AssociatedQuest = QuestId.QA1_ResolvePinkFog;
  private static readonly string[] AssociatedDialogs = { DialogNames.QA1_BendertGeenMeel, DialogNames.QA1_StefanoHonger, DialogNames.QA1_MarcusGeeftMissieMolen, DialogNames.QA1_CleaHonger, DialogNames.QA1_TheoGeeftMissieSlagboom };

  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
    }
  }

  public override void StartMonitor() {
    if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
  }

  private void OnDestroy() {
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
  }

  /// <summary>
  /// The button action runs for the Clea dialog even when the quest is already handled.
  /// </summary>
  private void OnDialogFinished(DialogMessageArgs args) {
    if(args.dialog == DialogNames.QA1_CleaHonger){
      Actions.PressedButtonAction("NativeSpeaker");
    }

    if (!AssociatedDialogs.Contains(args.dialog))
      return;

    // Theo should give a mission before he is reassigned
    // Task should only be unlocked after she's reassigned
    // This is a bit hardcoded, but setting this properly in the
    // excel is deemed overly complex.
    if (args.dialog == DialogNames.QA1_TheoGeeftMissieSlagboom
      && (args.node != 18 && args.node != 19)) {
      return;
    }

    // The listener is dropped before assigning so the quest is assigned only once.
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    var ssr = new StateSaveRequest();
    GameController.Story.QuestMan.AssignQuest(AssociatedQuest, ssr, null);
    ssr.Execute();
  }
}
