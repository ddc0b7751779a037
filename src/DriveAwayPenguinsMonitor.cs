/*
 * Sets one actor's quest icon from dialog and quest progress. Listeners are added in Awake, so
 * dialog and quest messages are handled even before StartMonitor runs. StartMonitor works out the
 * icon from saved state, but only after act 4. Ending the meeting dialog makes the actor a giver;
 * ending the deal dialog assigns the quest and makes the actor a target, and so does completing
 * the quest.
 */
using Lornevel.Story;

public class DriveAwayPenguinsMonitor : QuestMonitor {
  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_DriveAwayPenguins); }
  }

  #endregion

  #region Unity lifecycle

  private void Awake() {
    Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  private void OnDestroy() {
    Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  public override void StartMonitor() {
    InitQuestNavs();
  }

  #endregion

  #region methods

  private void OnDialogEnded(DialogMessageArgs args) {
    if (args.dialog == DialogNames.DA5_OntmoetingSnorduif) {
      Actor a = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
      // This icon change is not added to any save request here.
      a.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
    }
    if (args.dialog == DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen) {
      // The assignment joins the dialog's own save request instead of a new one.
      GameController.Story.QuestMan.AssignQuest(QuestId.DA5_DriveAwayPenguins, args.ssr, null);
      Actor a = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
      a.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
    }
  }

  private void OnQuestCompleted(QuestMessageArgs args) {
    if (args.quest.Id == (int)QuestId.DA5_DriveAwayPenguins) {
      Actor a = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
      a.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
    }
  }

  private void InitQuestNavs() {
    // In acts 4 and below the icon is left as it is.
    if (GameController.Story.CurrentAct <= 4) { return; }
    Actor a = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
    // The order of checks matters. Met but unassigned gives a giver icon, active gives a target
    // icon, and every other case gives inactive.
    if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif) &&
            !GameController.Story.QuestMan.IsAssigned(QuestId.DA5_DriveAwayPenguins)) {
      a.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
    } else if (GameController.Story.QuestMan.IsActive(QuestId.DA5_DriveAwayPenguins)) {
      a.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
    } else {
      a.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
    }
  }

  #endregion
}
