/*
 * Tracks the ingredients quest. It completes a condition for each ingredient in the backpack,
 * shows a target icon in the Dierie scene once the quest is assigned, and removes that icon and a
 * store-room icon when the quest completes. StartMonitor checks ingredients, then either adds the
 * icon at once or waits for the assignment message. The monitor reports completed only when the
 * quest is done and the store-room icon is gone.
 */
using System.Collections.Generic;
using UnityEngine;
using Lornevel.Story;

public class FindIngredientsMonitor : QuestMonitor {
  #region constants

  /// <summary>
  /// Maps each ingredient actor to the quest condition that is completed while it is carried.
  /// </summary>
  private static readonly Dictionary<ActorId, string> IngredientConditions =
      new Dictionary<ActorId, string>() {
                { ActorId.Bananas, QuestConditions.DA1_FindIngredients.GotBanana},
                { ActorId.Almonds, QuestConditions.DA1_FindIngredients.GotAlmond}
      };

  #endregion

  #region properties

  public override bool IsCompleted {
    get {
      SceneState plaza = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.StoreRoomSceneName);
      bool hasLocationIcon = plaza.HasQuestNavIcon(
              QuestId.DA1_FindIngredients, QuestNavInfo.QuestIconType.QuestTarget, "StoreRoomStarter");
      // A completed quest whose store-room icon is still present reads as not completed.
      return !hasLocationIcon && GameController.Story.QuestMan.IsCompleted(QuestId.DA1_FindIngredients);
    }
  }

  #endregion

  #region Unity lifecycle

  private void Awake() {
    Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    Lornevel.Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  private void OnDestroy() {
    Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
  }

  public override void StartMonitor() {
    CheckIngredients();
    if (GameController.Story.QuestMan.IsAssigned(QuestId.DA1_FindIngredients)) {
      SceneState dierie = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct1SceneName);
      // This icon is not put in a save request here.
      dierie.AddQuestNavIcon(QuestId.DA1_FindIngredients, QuestNavInfo.QuestIconType.QuestTarget, "EsmeraldaSpawn");
    } else {
      Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
  }

  #endregion

  #region methods

  private void OnQuestAssigned(QuestMessageArgs args) {
    if (args.quest.Id == (int)QuestId.DA1_FindIngredients) {
      Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
      SceneState dierie = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct1SceneName);
      dierie.AddQuestNavIcon(QuestId.DA1_FindIngredients, QuestNavInfo.QuestIconType.QuestTarget, "EsmeraldaSpawn");
    }
  }

  private void OnBackpackChanged() {
    CheckIngredients();
  }

  private void CheckIngredients() {
    StateSaveRequest ssr = new StateSaveRequest();
    // Runs on every backpack change, and completes the condition again for every carried
    // ingredient, including ones already completed.
    foreach (ActorId id in IngredientConditions.Keys) {
      if (GameController.Story.BackPack.ContainsActorByObjectId(id)) {
        GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_FindIngredients, IngredientConditions[id], ssr);
      }
    }
    // One save covers both ingredients.
    ssr.Execute();
  }

  private void OnQuestCompleted(QuestMessageArgs args) {
    if (args.quest.Id == (int)QuestId.DA1_FindIngredients) {
      Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
      SceneState storeRack = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.StoreRoomSceneName);
      storeRack.RemoveQuestNavIcon(QuestId.DA1_FindIngredients, QuestNavInfo.QuestIconType.QuestTarget, "StoreRoomStarter");
      // Both scene changes ride on the completion message's save request, so they are saved along
      // with the completion.
      args.ssr.Add(storeRack, false);
      SceneState dierie = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct1SceneName);
      dierie.RemoveQuestNavIcon(QuestId.DA1_FindIngredients, QuestNavInfo.QuestIconType.QuestTarget, "EsmeraldaSpawn");
      args.ssr.Add(dierie, false);
    }
  }

  #endregion
}
