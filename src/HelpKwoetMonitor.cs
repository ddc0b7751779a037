/*
 * Keeps the monocktail recipe's checklist in step with the backpack for QA4_HelpKwoet. Before the
 * quest is assigned, the monitor only waits for the QuestAssigned message. Once the quest is
 * assigned, it checks the backpack at once and again on every BackPackChanged message, so items
 * picked up before assignment still count.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

public class HelpKwoetMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA4_HelpKwoet;
    /// <summary>
    /// The three items tracked on the recipe checklist. Their order only sets the order in which
    /// they are checked.
    /// </summary>
    private static readonly List<ActorId> checklistItems = new List<ActorId>()
    {
        ActorId.Cucumber, ActorId.KissOculientje, ActorId.CinnamonStick
    };
    /// <summary>
    /// Looked up on the first CheckRecipe call and reused after that.
    /// </summary>
    private Actor recipeActor;

    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override bool IsAssignable
    {
        get { return GameController.Story.CurrentAct >= 4; }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.Kwoet }; }
    }

    public override ActorId[] Targets
    {
        get { return new ActorId[] { ActorId.Monocle }; }
    }

    #endregion

    public override void StartMonitor()
    {
        if (GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
        {
            CheckRecipe();
            Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        }
        else Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnBackpackChanged()
    {
        CheckRecipe();
    }

    /// <summary>
    /// Gathers every checklist change into one StateSaveRequest and executes it once. For example,
    /// with Cucumber and CinnamonStick in the backpack, two EnsureItemOnChecklist calls are queued
    /// and KissOculientje is skipped. Execute still runs when none of the items is held.
    /// </summary>
    private void CheckRecipe()
    {
        if (recipeActor == null) recipeActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MonocktailRecipe);
        BackPack backpack = GameController.Story.BackPack;
        StateSaveRequest req = new StateSaveRequest();
        for (int i = 0, c = checklistItems.Count; i < c; i++)
        {
            if (backpack.ContainsActorByObjectId(checklistItems[i]))
            {
                ActorState.EnsureItemOnChecklist(recipeActor, checklistItems[i], req);
            }
        }
        req.Execute();
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            // After assignment this switches to the backpack listener; the current backpack is
            // checked at once.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            CheckRecipe();
            Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        }
    }
}
