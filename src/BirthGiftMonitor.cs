/*
 * Keeps the birth-gift quest's completed conditions and the checked items of one checklist actor
 * in step, in both directions. When the monitor starts and the quest is assigned, each checked
 * item whose condition is not yet complete gets completed. After that save finishes, each
 * completed condition is put onto the checklist. The dictionary maps condition ids to checklist
 * strings, and it is searched by value for the reverse lookup. The monitor reports completed only
 * when the quest is completed and the number of checked items equals the quest's condition count.
 */
using Lornevel.Story;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BirthGiftMonitor : QuestMonitor {
  #region constants

  /// <summary>
  /// Keys are quest condition ids and values are checklist item strings. CheckMissingChecklistItems
  /// indexes by key, while CheckMissingQuestConditions searches by value.
  /// </summary>
  private static readonly Dictionary<string, string> conditionsToChecklistItems =
      new Dictionary<string, string>() {
                { "anteater", "miereneter" },
                { "lama", "lama" },
                { "parrot", "papegaai" },
                { "memo", "memo" },
                { "mouse", "muis" },
                { "owl", "uil" },
                { "camel", "kameel" },
                { "lion", "leeuw" },
                { "leopard", "luipaard" },
                { "condor", "condor" },
                { "icebear", "ijsbeer" },
                { "penguin", "pinguin" }
      };

  #endregion

  #region properties

  public override bool IsCompleted {
    get {
      Quest q = GameController.Story.QuestMan.GetQuest(QuestId.DA4_BirthGift);
      if (!q.Completed) { return false; }
      Actor a = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
      List<string> l = ActorState.GetChecklistItemsOld(a, ActorState.ChecklistOption.Checked);
      // Only counts are compared: 12 conditions and 12 checked items gives true, whichever items
      // they are.
      return l.Count == q.NbConditions;
    }
  }

  #endregion

  #region Unity lifecycle

  public override void StartMonitor() {
    Quest q = GameController.Story.QuestMan.GetQuest(QuestId.DA4_BirthGift);
    if (q.Assigned) {
      CheckMissingQuestConditions(q);
    }
  }

  #endregion

  #region methods

  private void CheckMissingQuestConditions(Quest q) {
    Actor a = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
    List<string> l = ActorState.GetChecklistItemsOld(a, ActorState.ChecklistOption.Checked);
    List<string> missedConditions = new List<string>();
    foreach (string item in l) {
      // This is a reverse lookup by value. An item that matches no value yields the default pair,
      // so pkpid is null.
      string pkpid = conditionsToChecklistItems.FirstOrDefault(kvp => kvp.Value == item).Key;
      if (q.HasCompletedCondition(pkpid)) {
        continue;
      }
      Debug.Log(string.Format("{0} was identified as a missing condition", pkpid));
      missedConditions.Add(pkpid);
    }
    // If nothing needed completing, the checklist pass runs at once without waiting for a save.
    if (missedConditions.Count > 0) {
      StateSaveRequest ssr = new StateSaveRequest();
      q.CompleteConditions(missedConditions.ToArray(), ssr);
      // The checklist pass runs in the save callback, so it sees the conditions that were just
      // completed.
      ssr.Execute(result => CheckMissingChecklistItems());
    } else {
      CheckMissingChecklistItems();
    }
  }

  private void CheckMissingChecklistItems() {
    Quest q = GameController.Story.QuestMan.GetQuest(QuestId.DA4_BirthGift);
    Actor a = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
    StateSaveRequest ssr = new StateSaveRequest();
    for (int i = 0; i < q.NbCompletedConditions; ++i) {
      // Every completed condition id must be a key in the dictionary, or the indexer throws.
      ActorState.EnsureItemOnChecklist(a, conditionsToChecklistItems[q.GetCompletedCondition(i)], ssr);
    }
    ssr.Execute();
  }

  #endregion
}
