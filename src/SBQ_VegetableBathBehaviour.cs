/*
 * Drives the vegetable bath. On init it looks up the RecipeVegetableBath actor, shows the
 * ingredients already completed on that recipe's checklist, and attaches a BackpackItemTarget
 * initialised with the items GetSolutionItems returns. OnItemPicked removes a handed-in item from
 * the backpack, records it on the checklist, refreshes the visuals and rebuilds the target. When
 * no items are left, it starts QA4_DraakBorstel and forces the dragon's loader check.
 */
using System.Collections.Generic;
using Lornevel.Story;
using UnityEngine;

public class SBQ_VegetableBathBehaviour : StoryBehaviour 
{

    /// <summary>
    /// Maps each ingredient actor to the name passed to SetVisibleIngredients; any other completed
    /// id throws KeyNotFoundException in UpdateVisualIngredients.
    /// </summary>
    static readonly Dictionary<ActorId, string> vegetableIngredients = new Dictionary<ActorId, string>{
        { ActorId.Corn, "corn" },
        { ActorId.Leek, "leek" },
        { ActorId.Potato, "potato" },
        { ActorId.Chicory, "chicory" },
        { ActorId.Pea, "pea" }
    };

    BackpackItemTarget target;
    Actor recipe;
    VegetableBath bath;

    public SBQ_VegetableBathBehaviour() 
    {

    }

    protected override void DoInit()
    {
        // recipe must be found first, because both calls below read its checklist.
        recipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeVegetableBath);
        bath = this.GetComponent<VegetableBath>();
        bath.ToggleCollisionsPlacedInScene();
        UpdateVisualIngredients();
        CreateTarget( GetSolutionItems() );
    }

    private void CreateTarget(ActorId[] items) 
    {
        // After QA4_MakeVegetableBath is completed, no target is created or replaced.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.QA4_MakeVegetableBath))
        {
            return;
        }

        // Any existing target is replaced rather than updated, and an empty list leaves the bath
        // with none.
        target = this.GetComponent<BackpackItemTarget>();
        if(target != null)
        {
            GameObject.Destroy(target);
        }
        if (items.Length > 0)
        {
            target = this.gameObject.AddComponent<BackpackItemTarget>();
            target.showIconDistance = Info.interactionDistance;
            target.Init(Info.UseIconAnchor, items);
        }
    }

    private ActorId[] GetSolutionItems() {
        List<ActorId> solutionItems = new List<ActorId>();
        List<ActorId> completedItems;
        List<string> uncompletedItems;
        ActorState.GetUncompletedChecklistItems(recipe, out completedItems, out uncompletedItems);
        for (int i = 0, max = completedItems.Count; i < max; i++)
        {
            solutionItems.Add(completedItems[i]);
        }
        return solutionItems.ToArray();
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // All three updates share the picked item's save request, ipp.ssr.
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        ActorState.EnsureItemOnChecklist(recipe, ipp.pickedItem.ActorId, ipp.ssr);
        UpdateVisualIngredients();

        ActorId[] solutionItems = GetSolutionItems();
        // An empty list removes the target, starts the dialog and makes the dragon re-evaluate its
        // loader.
        if (solutionItems.Length > 0)
        {
            CreateTarget(solutionItems);
        }
        else
        {
            GameObject.Destroy(target);
            GameController.Story.DialogMan.StartDialog(DialogNames.QA4_DraakBorstel);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Dragon).ForceLoaderCheck();
        }
    }

    void UpdateVisualIngredients() 
    {
        List<ActorId> completedItems;
        List<string> checklistVariables;
        // Only completed checklist entries are shown, in the order the checklist returns them; for
        // example, corn then pea gives "corn", "pea".
        ActorState.GetCompletedChecklistItems(recipe, out completedItems, out checklistVariables);
        int max = completedItems.Count;
        List<string> visibleItems = new List<string>(max);
        for (int i = 0; i < max; i++)
        {
            visibleItems.Add(vegetableIngredients[completedItems[i]]);
        }
        bath.SetVisibleIngredients(visibleItems);
    }

}
