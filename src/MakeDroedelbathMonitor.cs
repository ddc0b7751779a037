/*
 * Quest monitor that becomes assignable after a goat dialog and points at DroedelFrog until the
 * frog dialog is done. When its own quest completes, it ticks three entries on the Droedelbath
 * checklist and makes two actors re-run their loader checks. The QuestCompleted listener is added
 * in StartMonitor and removed on the first matching completion or in OnDestroy.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class MakeDroedelbathMonitor : QuestMonitor {
  public override bool IsAssignable {
    get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_GeitGiesGeeftMissieSik2); }
  }

  public override ActorId[] Givers {
    get {
      return new[] { ActorId.Speurneus };
    }
  }

  public override ActorId[] Targets {
    get {
      var targets = new List<ActorId>();
      // Once QA3_KikkersDroedeltjes has finished, the returned array is empty, not null.
      if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_KikkersDroedeltjes))
        targets.Add(ActorId.DroedelFrog);
      return targets.ToArray();
    }
  }

  public override ActorId[] DiscardableItemsOnQuestCompleted {
    get {
      // These should automatically be removed when quest with act 3 quest conditions is completed
      return new[] { ActorId.ListDroedelbath };
    }
  }

  public override void StartMonitor() {
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  private void OnDestroy() {
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  /// <summary>
  /// Does nothing if the checklist is not in the backpack. All three entries go into the save
  /// request passed in from the quest message, which this method does not execute.
  /// </summary>
  private void CompleteChecklist(StateSaveRequest ssr) {
    var bp = GameController.Story.BackPack;
    if (!bp.ContainsActorByObjectId(ActorId.ListDroedelbath))
      return;

    var checklist = bp.GetFirstActorByObjectId(ActorId.ListDroedelbath);
    checklist.EnsureItemOnChecklist(ActorId.Droedeltje, ssr);
    checklist.EnsureItemOnChecklist(ActorId.Lilly, ssr);
    checklist.EnsureItemOnChecklist("water", ssr);
  }

  private void OnQuestCompleted(QuestMessageArgs args) {
    // Completions of other quests are ignored and keep the listener subscribed.
    if (args.quest.Id != MonitoredQuest.Id)
      return;

    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

    CompleteChecklist(args.ssr);
    var actorMan = GameController.Story.ActorMan;
    actorMan.FindActorByObjectId(ActorId.GoatGies).ForceLoaderCheck(); // Tell Gies to have stink
    actorMan.FindActorByObjectId(ActorId.Droedelbath).ForceLoaderCheck(); // Tell the Droedeltaste to do stink-effects
  }
}
