/*
 * Completes the recipe quest's foundrecipe condition once the recipe is in the backpack. It checks
 * when the monitor starts and on each backpack change. The listener is added in Awake, and removed
 * in OnDestroy or once the save finishes.
 */
using Lornevel.Story;

public class FindMonkeyRecipeMonitor : QuestMonitor {
  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_FindMonkeyRecipe); }
  }

  #endregion

  #region Unity lifecycle

  public override void StartMonitor() {
    Check();
  }

  public void Awake() {
    Lornevel.Messenger.AddListener(Messages.BackPackChanged, Check);
  }

  public void OnDestroy() {
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, Check);
  }

  #endregion

  #region methods

  public void Check() {
    if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BanannaPieRecipe)) {
      Quest q = GameController.Story.QuestMan.GetQuest(QuestId.DA1_FindMonkeyRecipe);
      // A completed quest is skipped, so later backpack changes do nothing.
      if (!q.Completed) {
        StateSaveRequest ssr = new StateSaveRequest();
        q.CompleteCondition("foundrecipe", ssr);
        // Removing the listener waits for the save callback.
        ssr.Execute((result) => Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, Check));
      }
    }
  }

  #endregion
}
