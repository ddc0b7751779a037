/*
 * When the miniscope enters the backpack while its quest is active, this completes the quest's
 * condition, sets MadameQ's icon to inactive, and adds a giver icon for the flowers quest in the
 * Dierie scene. All of these changes go through one save request. The listener lives from Awake
 * until OnDestroy, and the active-quest check gates every run.
 */
using Lornevel.Story;

public class FetchMiniscopeMonitor : QuestMonitor {
  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA4_FetchMiniscope); }
  }

  #endregion

  #region Unity lifecycle

  private void Awake() {
    Lornevel.Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  private void OnDestroy() {
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  #endregion

  #region methods

  private void OnBackpackChanged() {
    if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MiniScope)) { return; }
    QuestManager qm = GameController.Story.QuestMan;
    // The backpack check and this active check must both pass before anything is changed.
    if (!qm.IsActive(QuestId.DA4_FetchMiniscope)) { return; }
    StateSaveRequest ssr = new StateSaveRequest();
    qm.CompleteCondition(QuestId.DA4_FetchMiniscope, "fetchedminiscope", ssr);
    Actor madameq = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);
    madameq.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
    ssr.Add(madameq.State, false);
    SceneState ss = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct1SceneName);
    // The icon is added only if it is missing, and the scene state joins the save only when it
    // changed.
    if (!ss.HasQuestNavIcon(QuestId.DA4_FlowersForBees)) {
      ss.AddQuestNavIcon(QuestId.DA4_FlowersForBees, QuestNavInfo.QuestIconType.QuestGiver, "navpoint15");
      ssr.Add(ss, false);
    }
    ssr.Execute();
  }

  #endregion
}
