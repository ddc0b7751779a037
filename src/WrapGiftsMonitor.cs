/*
 * Counts the wrapped gifts that have a wrapping paper set, and completes numbered gift conditions
 * up to that count. It runs when the monitor starts and on every backpack change. Once a save
 * finishes with the quest completed, it stops listening and deactivates its game object.
 */
using Lornevel.Story;
using System.Linq;
using UnityEngine;

public sealed class WrapGiftsMonitor : QuestMonitor {
  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA3_WrapGifts); }
  }

  #endregion

  #region Unity lifecycle

  public override void StartMonitor() {
    Lornevel.Messenger.AddListener(Messages.BackPackChanged, CheckConditions);
    CheckConditions();
  }

  public void OnDestroy() {
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, CheckConditions);
  }

  #endregion

  #region methods

  private void CheckConditions() {
    Quest q = GameController.Story.QuestMan.GetQuest(QuestId.DA3_WrapGifts);
    //number of wrapped dragon gifts that have a wrapping paper assigned (at most 3)
    int nbOfWrappedGifts = Mathf.Min(3, ActorManager.Instance.FindActorsByObjectId(ActorId.WrappedDragonGift).
            Where(actor => !string.IsNullOrEmpty(actor.State.GetString("wrappaperid"))).Count());
    //plus number of wrapped oven mitts that have a wrapping paper assigned
    nbOfWrappedGifts += ActorManager.Instance.FindActorsByObjectId(ActorId.WrappedOvenMitts).
            Where(actor => !string.IsNullOrEmpty(actor.State.GetString("wrappaperid"))).Count();
    StateSaveRequest ssr = new StateSaveRequest();
    // Starts from the completed count so only new conditions are added. With 2 completed and 4
    // wrapped, it adds gift3 and gift4. A count below the completed number adds nothing, and no
    // condition is ever undone.
    for (int i = q.NbCompletedConditions; i < nbOfWrappedGifts; ++i) {
      q.CompleteCondition(string.Format("gift{0}", i + 1), ssr);
    }
    // Execute runs even when no condition was added, so the completion check happens on every
    // call.
    ssr.Execute(result => {
      if (q.Completed) {
        Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, CheckConditions);
        gameObject.SetActive(false);
      }
    });
  }

  #endregion
}
