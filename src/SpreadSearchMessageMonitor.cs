/*
 * Tracks the quest where the player spreads search messages among eight actors, each tied to a
 * condition named in ActorsAndConditions. StartMonitor builds a playlist of three oneliners,
 * subscribes to quest and cutscene messages, and syncs the checklist item with the completed
 * conditions. If the quest is active and no search message is held, it adds one message to the
 * backpack for each uncompleted condition. From Act 5 on it sets quest-nav icons: Napea is the
 * giver until assignment, then each tracked actor is a target while its condition is open.
 * Assignment and updates both go to OnQuestUpdated, and completion clears every icon.
 */
using Lornevel;
using Lornevel.Story;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpreadSearchMessageMonitor : QuestMonitor
{
    /// <summary>
    /// Public and static, and rebuilt on every StartMonitor call.
    /// </summary>
    public static Playlist<string> NotColoredOneliners;
    /// <summary>
    /// The associated quest.
    /// </summary>
    static readonly QuestId AssociatedQuest = QuestId.BA5_SpreadSearchMessage;
    /// <summary>
    /// Keys are actor instance ids and values are quest condition names. Both dictionaries must
    /// share the same keys, because UpdateChecklist indexes InstanceIdsAndActorIds with each key of
    /// this one.
    /// </summary>
    static readonly Dictionary<string, string> ActorsAndConditions = new Dictionary<string, string>
    {
        { InstanceIds.LazyBee, "lazybee" },
        { InstanceIds.ForestCowFemale, "forestcow" },
        { InstanceIds.Esmeralda, "esmeralda" },
        { InstanceIds.Korbin, "korbin" },
        { InstanceIds.BusyBee, "busybee" },
        { InstanceIds.Melia, "melia" },
        { InstanceIds.SnipVerkouden, "snipverkouden" },
        { InstanceIds.Tomte, "tomte" },
    };
    static readonly Dictionary<string, ActorId> InstanceIdsAndActorIds = new Dictionary<string, ActorId>
    {
        { InstanceIds.LazyBee, ActorId.LazyBee },
        { InstanceIds.ForestCowFemale, ActorId.FemaleForestCow },
        { InstanceIds.Esmeralda, ActorId.Esmeralda },
        { InstanceIds.Korbin, ActorId.Korbin },
        { InstanceIds.BusyBee, ActorId.BusyBee },
        { InstanceIds.Melia, ActorId.Melia },
        { InstanceIds.SnipVerkouden, ActorId.SnipVerkouden },
        { InstanceIds.Tomte, ActorId.Tomte },
    };

    /// <summary>
    /// Set by UpdateChecklist. SetSearchMessageQuestTargets reads searchMessageQuest, so
    /// UpdateChecklist has to run first, as it does in StartMonitor and OnQuestUpdated.
    /// </summary>
    Quest searchMessageQuest;
    Actor checklistActor;

    public SpreadSearchMessageMonitor() : base() { }
    /// <summary>
    /// True when the player has spoken to each actor, after the quest was given by Napea.
    /// </summary>
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override void StartMonitor()
    {
        // The entries are "SearchMessage_0" to "SearchMessage_2".
        NotColoredOneliners = new Playlist<string>(Enumerable.Range(0, 3).Select(i => "SearchMessage_" + i));

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        var ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        ssr.Execute();

        // Example: with eight conditions of which three are met, an active quest and no search
        // message in the backpack, five new copies are added.
        if (GameController.Story.QuestMan.IsActive(AssociatedQuest) && 
            !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SearchMessage))
        {
            int nbUncompleted =
                GameController.Story.QuestMan.GetQuest(AssociatedQuest).NbUncompletedConditions;
            GiveSearchMessages(nbUncompleted);
        }

        //take care of quest navs
        if (GameController.Story.CurrentAct <= 4)
            return;
        if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
        {
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Napea).State.CurrentQuestStatus =
                QuestNavInfo.QuestIconType.QuestGiver;
        }
        else
        {
            SetSearchMessageQuestTargets();
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void GiveSearchMessages(int count)
    {
        var ssr = new StateSaveRequest();
        ActorManager actorManager = GameController.Story.ActorMan;
        var searchMessageProto = actorManager.FindActorByObjectId(ActorId.SearchMessage);
        for (int i = 0; i < count; i++)
        {
            // Each copy is created from the prototype found by object id. All copies are added to
            // one request, which runs once after the loop.
            var searchMessage = actorManager.CreateNewActor(searchMessageProto);
            searchMessage.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        }
        ssr.Execute();
    }

    private void UpdateChecklist(StateSaveRequest ssr)
    {
        checklistActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MessagesList);
        searchMessageQuest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);
        // Checklist entries follow the condition state in both directions: a met condition ensures
        // the actor is on the list, and an unmet one removes it.
        foreach (var entry in ActorsAndConditions)
        {
            if (searchMessageQuest.HasCompletedCondition(entry.Value))
            {
                ActorState.EnsureItemOnChecklist(checklistActor, InstanceIdsAndActorIds[entry.Key], ssr);
            }
            else
            {
                ActorState.RemoveItemFromChecklist(checklistActor, InstanceIdsAndActorIds[entry.Key], ssr);
            }
        }
    }

    private void SetSearchMessageQuestTargets()
    {
        foreach(var entry in ActorsAndConditions)
        {
            // Melia gets no icon here, but is still kept on the checklist and cleared on
            // completion.
            if (entry.Key == InstanceIds.Melia)
                continue;
            var actor = GameController.Story.ActorMan.GetActorByStateId(entry.Key);
            actor.State.CurrentQuestStatus = searchMessageQuest.HasUncompletedCondition(entry.Value) ?
                QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.Inactive;
        }
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if(args.quest.Id == (int)AssociatedQuest)
        {
            UpdateChecklist(args.ssr);
            SetSearchMessageQuestTargets();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            UpdateChecklist(args.ssr);
            Actions.PressedButtonAction("FoundMessages");
            // The checklist actor is looked up again, this time by instance id, replacing the one
            // found by object id. It is then made discardable and added to the save request.
            checklistActor = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.MessagesList);
            checklistActor.State.SetBool("discardbyhandenabled", true);
            args.ssr.Add(checklistActor.State, false);
            foreach(string instanceId in ActorsAndConditions.Keys)
            {
                var actor = GameController.Story.ActorMan.GetActorByStateId(instanceId);
                actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
                args.ssr.Add(actor.State, false);
            }
        }
    }

    private void OnCutsceneEnded(string cutscene)
    {
        // Runs on every cutscene end. Past Act 5, while the quest is still unassigned, Napea is
        // shown as the giver again.
        if (GameController.Story.CurrentAct > 5 && !GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
        {
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Napea).State.CurrentQuestStatus =
                QuestNavInfo.QuestIconType.QuestGiver;
        }
    }
}
