/*
 * Once the picture quest is assigned, puts one picture part in the backpack and completes its
 * condition. When the monitor starts this uses a new save request; on the assignment message it
 * uses that message's request. Check returns early when the quest is unassigned or part10 is
 * already done, so both paths can run without repeating the work.
 */
using Lornevel.Story;

public class FindMonkeyPictureMonitor : QuestMonitor {
  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_FindMonkeyPicture); }
  }

  #endregion

  #region Unity lifecycle

  private void Awake() {
    Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
  }

  private void OnDestroy() {
    Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
  }

  public override void StartMonitor() {
    StateSaveRequest ssr = new StateSaveRequest();
    Check(ssr);
    ssr.Execute();
  }

  private void OnQuestAssigned(QuestMessageArgs args) {
    if (args.quest.Id == (int)QuestId.DA1_FindMonkeyPicture) {
      Check(args.ssr);
    }
  }

  private void Check(StateSaveRequest ssr) {
    Quest q = GameController.Story.QuestMan.GetQuest(QuestId.DA1_FindMonkeyPicture);
    if (!q.Assigned) { return; }
    // A completed part10 means the part was already handled.
    if (q.HasCompletedCondition("part10")) { return; }
    Actor a = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MonkeyPicturePart10);
    if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MonkeyPicturePart10)) {
      // The part is added only if it is not already carried.
      a.AddToBackPack(ssr, AddToBackpackAcquireOption.Never);
    }
    q.CompleteCondition("part10", ssr);
  }

  #endregion
}
