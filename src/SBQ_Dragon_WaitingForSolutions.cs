/*
 * Lets the dragon accept up to four quest items from the backpack and reacts to each one. DoInit
 * pairs each item with a handler and a predicate in solutions. CreateTargetIfSolutionsNeeded then
 * adds a BackpackItemTarget listing only the items whose predicate currently holds. When an item
 * is picked, OnItemPicked removes that target and runs the matching handler. Each handler queues
 * its state changes on a StateSaveRequest and, in the Execute callback, rebuilds the target so the
 * offered list follows the new quest state. Clicking the dragon in range only starts its dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBQ_Dragon_WaitingForSolutions : StoryBehaviour
{
    private static readonly string ClickDia = DialogNames.QA4_DraakGeeftMissieBoek;

    /// <summary>
    /// Holds the BackpackItemTarget component added by CreateTargetIfSolutionsNeeded; OnItemPicked
    /// destroys it, and a handler's save callback may add a fresh one.
    /// </summary>
    private BackpackItemTarget target;
    private DragonSolution[] solutions;
    /// <summary>
    /// Ties one accepted item to the handler run when it is picked and to the predicate deciding
    /// whether it is still offered.
    /// </summary>
    private struct DragonSolution
    {
        public ActorId SolutionItem;
        public Action<Actor> SolutionItemPicked;
        public Func<bool> IsAcceptingSollution;
    }

    protected override void DoInit()
    {
        // Captured by the two lambdas below, which read quest state each time they run rather than
        // once here.
        QuestManager qMan = GameController.Story.QuestMan;

        solutions = new DragonSolution[]
        {
            new DragonSolution(){SolutionItem = ActorId.ToeTop, SolutionItemPicked = OnToetopsReceived,
                IsAcceptingSollution = () => !qMan.IsCompleted(QuestId.QA4_MakeToetops)},
            new DragonSolution(){SolutionItem = ActorId.ColdCape, SolutionItemPicked = OnColdcapeReceived,
                IsAcceptingSollution = () => !qMan.IsCompleted(QuestId.QA4_MakeColdcape)},
            new DragonSolution(){SolutionItem = ActorId.VegetableBath, SolutionItemPicked = OnVegetableBathReceived, 
                IsAcceptingSollution = IsAcceptingVegetableBath},
            new DragonSolution(){SolutionItem = ActorId.BathBrush, SolutionItemPicked = OnBathBrushReceived, 
                IsAcceptingSollution = IsAcceptingBathBrush},
        };

        CreateTargetIfSolutionsNeeded();
    }

    /// <summary>
    /// Offers the bath only while its quest is not completed, the recipe is in the backpack and the
    /// bath actor's state has no "loader" value.
    /// </summary>
    private bool IsAcceptingVegetableBath()
    {
        var story = GameController.Story;
        bool vegetableBadQuestCompleted = story.QuestMan.IsCompleted(QuestId.QA4_MakeVegetableBath);
        bool backpackContainsRecipe = story.BackPack.ContainsActorByObjectId(ActorId.RecipeVegetableBath);

        Actor vegetableBath = story.ActorMan.FindActorByObjectId(ActorId.VegetableBath);
        bool vegetableBathInKitchen = vegetableBath.State.HasValue("loader");

        return !vegetableBadQuestCompleted && backpackContainsRecipe && !vegetableBathInKitchen;
    }

    /// <summary>
    /// Offers the brush while the vegetable bath quest is not completed and the recipe actor has
    /// zero uncompleted checklist items; being static it needs no dragon instance.
    /// </summary>
    public static bool IsAcceptingBathBrush()
    {
        var story = GameController.Story;

        bool vegetableBadQuestCompleted = story.QuestMan.IsCompleted(QuestId.QA4_MakeVegetableBath);
        Actor vegetableBathRecipeMagdel = story.ActorMan.FindActorByObjectId(ActorId.RecipeVegetableBath);
        int nbConditions = ActorState.GetNumberOfUncompletedChecklistItems(vegetableBathRecipeMagdel);

        return !vegetableBadQuestCompleted && nbConditions == 0;
    }

    /// <summary>
    /// Example: toetops quest completed, coldcape quest open, no recipe in the backpack and two
    /// checklist items left on the recipe give a list holding only ColdCape, so the target accepts
    /// just that item.
    /// </summary>
    private void CreateTargetIfSolutionsNeeded()
    {
        List<ActorId> solutionItems = new List<ActorId>();
        foreach (DragonSolution sol in solutions)
        {
            if(sol.IsAcceptingSollution())
            {
                solutionItems.Add(sol.SolutionItem);
            }
        }

        // With nothing to accept, no component is added and the dragon offers no item drop.
        if(solutionItems.Count == 0)
        {
            return;
        }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = this.Info.interactionDistance;
        target.Init(this.Info.UseIconAnchor, solutionItems.ToArray());
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(ClickDia);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        // The target is removed before dispatch; only a handler's save callback adds a new one.
        Destroy(target);
        // Only the first solution whose item matches runs; a picked item matching none runs no
        // handler.
        foreach (DragonSolution sol in solutions)
        {
            if (pickedParams.pickedItem.ActorId != sol.SolutionItem)
            {
                continue;
            }

            sol.SolutionItemPicked(pickedParams.pickedItem);
            break;
        }
    }

    private void OnToetopsReceived(Actor actor)
    {
        StateSaveRequest ssr = new StateSaveRequest();

        // Every backpack actor with the received item's object id is removed, not only the picked
        // one; the array fixes the list before removals start.
        Actor[] backPackItems = GameController.Story.BackPack.GetActorsWithObjectId(actor.ActorId).ToArray();
        for(int i = 0, cnt = backPackItems.Length; i < cnt; ++i)
        {
            GameController.Story.BackPack.Remove(backPackItems[i].Id, ssr);
        }

        // Queued on the same request as the removals so they are saved together.
        GameController.Story.QuestMan.CompleteCondition(QuestId.QA4_MakeToetops, QuestConditions.QA4_MakeToetops.GaveToeTops, ssr);

        ssr.Execute(result =>
        {
            UIController.StartCutscene(GlobalNames.QA4DragonToetopsCutscene);
            CreateTargetIfSolutionsNeeded();
        });
    }

    private void OnColdcapeReceived(Actor actor)
    {
        SolveSolution(actor, QuestId.QA4_MakeColdcape, QuestConditions.QA4_MakeColdcape.Madecoldcape, GlobalNames.QA4DragonColdCapeCutscene);
    }

    private void OnVegetableBathReceived(Actor actor)
    {
        StateSaveRequest ssr = new StateSaveRequest();

        GameController.Story.BackPack.Remove(actor.Id, ssr);
        actor.State.Loader = "SBQ_VegetableBathBehaviour_Loader";
        ssr.Add(actor.State, false);

        ssr.Execute(r =>
        {
            // On a failed save the bath is not reinitialised and no new target is added.
            if (!r.SavedSuccesfull) return;

            actor.Init(MonoSingleton<GameController>.Instance.CurrentScene);
            CreateTargetIfSolutionsNeeded();
        });
    }

    private void OnBathBrushReceived(Actor actor)
    {
        SolveSolution(actor, QuestId.QA4_MakeVegetableBath, QuestConditions.QA4_MakeVegetableBath.Madevegetablebath, GlobalNames.QA4DragonVegetableBathCutscene);
    }

    /// <summary>
    /// Shared by the cold cape and bath brush handlers: completes the given quest condition and
    /// removes only the picked actor, then plays the cutscene and rebuilds the target once the
    /// request has executed.
    /// </summary>
    private void SolveSolution(Actor actor, QuestId quest, string condition, string cutscene)
    {
        StateSaveRequest ssr = new StateSaveRequest();

        GameController.Story.QuestMan.CompleteCondition(quest, condition, ssr);
        GameController.Story.BackPack.Remove(actor.Id, ssr);

        ssr.Execute(r =>
        {
            UIController.StartCutscene(cutscene);
            CreateTargetIfSolutionsNeeded();
        });
    }
}
