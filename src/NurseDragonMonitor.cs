/*
 * Quest monitor for QA3_NurseDragon, assignable after QA3_BuyDragon and given by MadameQ.
 * StartMonitor subscribes to three messenger events. On assignment it triggers DragonBaby's loader
 * check, and on completion MadameQ's. On each Arcadia scene load while the quest is active, it
 * schedules two plush rewards on the Hendel object. The assignment and completion listeners
 * unsubscribe after their first match, and OnDestroy removes all three.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class NurseDragonMonitor : QuestMonitor {

  private static readonly string arcadiaHendelName = "Arcadia_Hendel";
  private static readonly QuestId AssociatedQuest = QuestId.QA3_NurseDragon;

  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
    }
  }

  public override bool IsAssignable {
    get {
      return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_BuyDragon);
    }
  }

  public override ActorId[] Givers {
    get {
      return new[] { ActorId.MadameQ };
    }
  }

  public override ActorId[] Targets {
    get {
      var targets = new List<ActorId>() { ActorId.MadameQ };
      var quest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);
      // Bendert is added only while the liquorish condition is unmet and the item is not in the
      // backpack; for example, holding the item before handing it in leaves MadameQ as the only
      // target.
      if (!quest.HasCompletedCondition(QuestConditions.QA3_NurseDragon.FireStimulatingLiquorish) &&
        !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FireStimulatingLiquorish)
      ) {
        targets.Add(ActorId.Bendert);
      }
      return targets.ToArray();
    }
  }

  public override ActorId[] DiscardableItemsOnQuestCompleted {
    get { return new[] { ActorId.ListDragonItems }; }
  }

  public override void StartMonitor() {
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    // SceneLoaded is never removed on a match, so the rewards are scheduled again on every Arcadia
    // load while the quest is active.
    Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
  }

  private void OnDestroy() {
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
  }

  private void OnSceneLoaded(string scene) {
    // Trigger Hendel Minigame rewards look at ArcadiaHendelBehaviour
    if (scene != GlobalNames.ArcadiaSceneName)
      return;
    if (!GameController.Story.QuestMan.IsActive(AssociatedQuest))
      return;

    // The rewards go to indices 2 and 5 of the ArcadiaHendelBehaviour schedule; if no object with
    // this name exists, nothing is scheduled.
    if (GameObject.Find(arcadiaHendelName) != null) {
      var hendel = GameObject.Find(arcadiaHendelName);
      var ahb = hendel.GetComponent<ArcadiaHendelBehaviour>();
      ahb.ScheduleRewardAtIndex(ActorId.KnuffelBeer, 2);
      ahb.ScheduleRewardAtIndex(ActorId.KnuffelMol, 5);
    }
  }

  private void OnQuestAssigned(QuestMessageArgs args) {
    if (args.quest.Id == (int)AssociatedQuest) {
      Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
      GameController.Story.ActorMan.FindActorByObjectId(ActorId.DragonBaby).ForceLoaderCheck(); // Let dragon wake up to blood
    }
  }

  private void OnQuestCompleted(QuestMessageArgs args) {
    if (args.quest.Id == (int)AssociatedQuest) {
      Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
      GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ).ForceLoaderCheck(); // Allow Q to start talking differently
    }
  }
}
