/*
 * Tracks the Klara quest by keeping the Theetox recipe's checklist in line with the backpack and
 * by turning on lemon spawning once the quest is assigned. StartMonitor subscribes to four
 * messages, then runs spawning and the checklist sync in one shared request. Later, each backpack
 * change syncs the checklist again in its own request. Assignment turns on spawning inside the
 * assignment's request, and the end of Klara's mission dialog reloads Clea. None of the handlers
 * unsubscribe themselves, so they stay active until OnDestroy removes all four listeners.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class HelpCowKlaraMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(HelpCowKlaraMonitor.AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            // CurrentAct 1 gives false and 2 gives true, so the quest opens from act 2 onward.
            return GameController.Story.CurrentAct > 1;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Klara };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            List<ActorId> targets = new List<ActorId> { ActorId.Klara };
            // Clea stays a target until her Theetox ingredient dialog is finished.
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_CleaIngredientTheetox))
            {
                targets.Add(ActorId.Clea);
            }
            return targets.ToArray();
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            // The recipe plus all four checklist ingredients.
            return new ActorId[]
            {
                ActorId.RecipeTheetox,
                ActorId.CinnamonStick,
                ActorId.Lemon,
                ActorId.Cucumber,
                ActorId.Mint
            };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
        StateSaveRequest ssr = new StateSaveRequest();
        // Spawning runs before the checklist, and both share one request executed at the end.
        this.ActivateLemonSpawning(ssr);
        this.UpdateChecklist(ssr);
        ssr.Execute();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
    }

    private void OnBackpackChanged()
    {
        // The backpack message carries no request, so each change builds and executes its own;
        // this runs whether or not the quest is active.
        StateSaveRequest ssr = new StateSaveRequest();
        this.UpdateChecklist(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Callers own the request and execute it; this method only adds checklist changes to it.
    /// Example: carrying the recipe, cinnamon and mint but no lemon or cucumber ensures cinnamon
    /// and mint on the list and removes lemon and cucumber.
    /// </summary>
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack backpack = GameController.Story.BackPack;
        if (!backpack.ContainsActorByObjectId(ActorId.RecipeTheetox))
        {
            return;
        }
        Actor recipe = backpack.GetFirstActorByObjectId(ActorId.RecipeTheetox);
        for (int i = 0; i < this.checklistItems.Length; i++)
        {
            // A missing ingredient is taken off the recipe checklist; a present one is ensured on
            // it.
            if (!backpack.ContainsActorByObjectId(this.checklistItems[i]))
            {
                ActorManager actorMan = GameController.Story.ActorMan;
                // A missing item has no backpack instance, so its ActorId is read from the actor
                // manager instead.
                Actor actor = actorMan.FindActorByObjectId(this.checklistItems[i]);
                ActorState.RemoveItemFromChecklist(recipe, actor.ActorId, ssr);
            }
            else
            {
                // Only presence matters here; the first instance supplies the ActorId whatever the
                // count.
                Actor ingredient = backpack.GetFirstActorByObjectId(this.checklistItems[i]);
                ActorState.EnsureItemOnChecklist(recipe, ingredient.ActorId, ssr);
            }
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)HelpCowKlaraMonitor.AssociatedQuest)
        {
            return;
        }
        // Fires on each completion message for this quest, since the listener is never removed
        // here.
        Actions.PressedButtonAction("Healthgoeroe");
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Any other dialog ending is ignored.
        if (args.dialog != DialogNames.QA2_KoeKlaraGeeftMissieMelk)
        {
            return;
        }
        // Reloading Clea after Klara's mission dialog lets her appear for the quest.
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Clea).ForceLoaderCheck();
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)HelpCowKlaraMonitor.AssociatedQuest)
        {
            return;
        }
        // Uses the assignment message's own request, so spawning is saved together with the
        // assignment.
        this.ActivateLemonSpawning(args.ssr);
    }

    private void ActivateLemonSpawning(StateSaveRequest ssr)
    {
        // Only spawns lemons once the quest is assigned; called from start, so it must skip
        // unassigned saves.
        if (GameController.Story.QuestMan.IsAssigned(HelpCowKlaraMonitor.AssociatedQuest))
        {
            GameController.Story.Storage.ActivateItemSpawning(ActorId.Lemon, ssr);
        }
    }

    /// <summary>
    /// Instance field, and the recipe itself is left out because it owns the checklist; the array
    /// order sets the order of the checklist updates.
    /// </summary>
    private ActorId[] checklistItems = new ActorId[]
    {
        ActorId.CinnamonStick,
        ActorId.Lemon,
        ActorId.Cucumber,
        ActorId.Mint
    };

    private static readonly QuestId AssociatedQuest = QuestId.QA2_HelpCowKlara;
}
