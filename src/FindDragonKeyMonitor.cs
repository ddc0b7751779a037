/*
 * Assigns the dragon-key quest whenever a backpack change finds the dragon key in the backpack. It
 * listens from Awake until the object is destroyed and runs again on each change.
 */
using Lornevel.Story;

public class FindDragonKeyMonitor : QuestMonitor {
  private void Awake() {
    Lornevel.Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  private void OnDestroy() {
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  #region methods

  private void OnBackpackChanged() {
    if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DragonKey)) { return; }
    StateSaveRequest ssr = new StateSaveRequest();
    GameController.Story.QuestMan.AssignQuest(QuestId.DA4_FindDragonKey, ssr, null);
    ssr.Execute();
  }

  #endregion
}
