/*
 * Shows which life elixir ingredients are collected. Each inspector-assigned text is dimmed to 20%
 * alpha, with its shadow off, until its checklist entry on the recipe actor is complete.
 * UpdateBoard runs on enable. While the board is enabled, equipping the recipe or the packaging
 * glasses turns off and resets the canvas's BendAdjuster, and unequipping either turns it back on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;

public class ElixirIngredientBoard : MonoBehaviour
{
    // Set these on Inspector
    [Serializable]
    public class IngredientBoardItem
    {
    	public Text text;
    	public ActorId actorid;
    };
    
    public IngredientBoardItem[] IngredientBoardItems;
    public Canvas ingredientBoard;

    private static readonly Color EnabledColor = Color.white;
    private static readonly Color DisabledColor = new Color(1,1,1,0.2f);

    private void OnEnable()
    {
        UpdateBoard();
        Messenger.AddListener<Actor>(Messages.ItemEquiped, OnItemEquiped);
        Messenger.AddListener<Actor>(Messages.ItemUnequiped, OnItemUnequiped);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<Actor>(Messages.ItemEquiped, OnItemEquiped);
        Messenger.RemoveListener<Actor>(Messages.ItemUnequiped, OnItemUnequiped);
    }
    
    private void OnItemEquiped(Actor a)
    {
        ActivateBendAdjuster(a, false);
    }
    
    private void OnItemUnequiped(Actor a)
    {
        ActivateBendAdjuster(a, true);
    }

    private void ActivateBendAdjuster(Actor a, bool e)
    {
        int id = a.State.ObjectId;
        // Equipping or unequipping any other item leaves the adjuster alone.
        if(id != (int)ActorId.LifeElixirRecipe && id != (int)ActorId.ElixirPackagingGlasses) { return; }
        var adjuster = ingredientBoard.GetComponent<BendAdjuster>();
        adjuster.enabled = e;
        if (!e) { adjuster.Reset(); }
    }

    public void UpdateBoard()
    {
        List<ActorId> checklistItemsActors;
        List<string> checklistItemsOthers;

        var recipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LifeElixirRecipe);
        ActorState.GetAllChecklistItems(recipe, out checklistItemsActors, out checklistItemsOthers);

        List<ActorId> completedChecklistItemsActors;
        List<string> completedChecklistItemsOthers;
        ActorState.GetCompletedChecklistItems(recipe, out completedChecklistItemsActors, out completedChecklistItemsOthers);

        var actorItemsCount = checklistItemsActors.Count;
        for (var i = 0; i < actorItemsCount; i++)
        {
            // First throws when no board item has this id, so every actor on the recipe checklist
            // needs an entry in IngredientBoardItems.
            var text = IngredientBoardItems.First(j => j.actorid == checklistItemsActors[i]).text;
            
            var isDone = completedChecklistItemsActors.Contains(checklistItemsActors[i]);
            text.color = isDone ? EnabledColor : DisabledColor;
            text.GetComponent<Shadow>().enabled = isDone;
        }

        var itemsCount = checklistItemsOthers.Count;

        for (var i = 0; i < itemsCount; i++)
        {
            // Non-actor entries are stored by checklist name. The name is mapped to its ActorId
            // through SBB_ElixirMachine.recipeItems and then to a board item, and either lookup
            // throws if nothing matches.
            var itemId = SBB_ElixirMachine.recipeItems.First(j => j.Value.checklistName == checklistItemsOthers[i]).Key;
            var text = IngredientBoardItems.First(j => j.actorid == itemId).text;
            var isDone = completedChecklistItemsOthers.Contains(checklistItemsOthers[i]);
            text.color = isDone ? EnabledColor : DisabledColor;
            text.GetComponent<Shadow>().enabled = isDone;
        }
        
    }
};
