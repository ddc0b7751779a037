/*
 * Tracks the apple sauce ingredients put into a pot. Each ingredient's amount is stored as an {id,
 * count} object in the actor's "items" array and compared with recipeItems. While any ingredient
 * is short, a BackpackItemTarget lets the player drop backpack items on the pot. OnItemPicked
 * moves at most the missing amount out of the backpack, updates the stored count, completes one
 * quest condition per item and refreshes the checklist on the RecipeAppleSauce actor. All changes
 * go into the caller's StateSaveRequest, and the target is rechecked in that request's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_AppleSauceSpot_IngedrientGathering : StoryBehaviour
{
    public static readonly string AppleSauceItemsProperty = "items";
    /// <summary>
    /// Required amount per ingredient; an id stored in the pot that is not a key here would make
    /// the indexer lookups throw KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<ActorId, int> recipeItems = new Dictionary<ActorId, int>
    {
        {ActorId.Apple, 4},
        {ActorId.Butter, 1},
        {ActorId.Sugar, 1},
    };

    BackpackItemTarget target;
    bool ActiveInStory
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_HapAppelmoes) && !GameController.Story.QuestMan.IsCompleted(QuestId.VA2_MakeAppleSauce);
        }
    }

    protected override void DoInit()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        ReloadPot(ssr);
        ssr.Execute();
    }

    public void ReloadPot(StateSaveRequest ssr, bool forcedActive = false)
    {
        // Outside the window between finishing VA2_HapAppelmoes and completing VA2_MakeAppleSauce,
        // neither the target nor the checklist is touched.
        if (!ActiveInStory || forcedActive)
            return;

        CheckIfAllItemsAreIn();
        CheckRecipe(ssr);

    }

    void CheckIfAllItemsAreIn()
    {
        // Starts with every ingredient marked as missing and strikes off each one whose stored
        // count meets its requirement. For example, 3 stored apples keep Apple missing because 4
        // are needed.
        var ingrigientsInPot = recipeItems.Select(kvp => kvp.Key).ToList();

        for (int i = 0; i < Actor.State.GetArrayLength(AppleSauceItemsProperty); i++)
        {
            JSONObject jObj = Actor.State.GetArrayValue(AppleSauceItemsProperty, i).Obj;
            ActorId actor = (ActorId) (int) jObj.GetNumber("id");
            if (jObj.GetNumber("count") >= recipeItems[actor])
            {
                ingrigientsInPot.Remove(actor);
            }
        }

        // When nothing is missing, the target is removed, so the pot stops accepting items.
        if (ingrigientsInPot.Count == 0)
        {
            if (target != null)
                Destroy(target);
            return;
        }

        // Init receives only the ingredients that are still missing at the moment the target is
        // created.
        if(target == null)
        {
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.Init(Info.UseIconAnchor, ingrigientsInPot.ToArray());
        }
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // The old target is dropped so that a later CheckIfAllItemsAreIn can build a new one
        // listing only the ingredients that are still short.
        Destroy(target);
		ActorId actor = ipp.pickedItem.ActorId;
		BackPack backPack = GameController.Story.BackPack;

		var jObjItem = Actor.State.GetArrayEnumerable(AppleSauceItemsProperty).Select(i => i.Obj).FirstOrDefault(jObj => jObj.GetNumber("id") == (int)actor);
	    // The amount is 0 the first time an ingredient goes in.
	    int oldAmount = jObjItem != null ? (int)jObjItem.GetNumber("count") : 0;

        // Takes only what is still needed. With 4 apples required, 1 already in the pot and 5 in
        // the backpack, Take(3) moves 3. Once the requirement is met, Take with 0 or a negative
        // count yields nothing.
        Actor[] actorsTamken = backPack.GetActorsWithObjectId(ipp.pickedItem.ActorId).Take(recipeItems[actor] - oldAmount).ToArray();
        // The pot state joins the save request and is flagged dirty, so the count change below is
        // persisted with it.
        ipp.ssr.Add(Actor.State);
        Actor.State.FlagAsDirty();

        // The existing entry is raised, or a new entry is appended when this ingredient was never
        // added.
        if (jObjItem != null)
        {
            jObjItem.Add("count", oldAmount + actorsTamken.Count());
        }
        else
        {
            Actor.State.AddArrayValue(AppleSauceItemsProperty, new JSONObject()
            {
                {"id", (int)actor },
                {"count", actorsTamken.Count()}
            });
        }

		CheckRecipe(ipp.ssr);

	    foreach (var actorTaken in actorsTamken)
	    {
		    backPack.Remove(actorTaken.Id, ipp.ssr);
	    }

        // One condition per moved item; an empty take completes none.
        CompleteQuestconditions(actorsTamken.Count(), ipp.ssr);

        ReloadPot(ipp.ssr);

        // Runs after the request is saved, so the target is rebuilt from the final counts and
        // removed once the collection quest is complete.
        ipp.ssr.AddCallback(delegate (StateSaveRequest result)
        {
			CheckIfAllItemsAreIn();
            if (GameController.Story.QuestMan.IsCompleted(QuestId.VA2_CollectAppleSauceIngredients))
            {
                Destroy(target);
            }
        });
    }

    /// <summary>
    /// Names conditions ingredient1, ingredient2 and so on, continuing from the count already
    /// completed. With 2 done and amount 3, it completes ingredient3, ingredient4 and ingredient5.
    /// </summary>
    void CompleteQuestconditions(int amount, StateSaveRequest req)
    {
        int amountComplete = GameController.Story.QuestMan.GetQuest(QuestId.VA2_CollectAppleSauceIngredients).NbCompletedConditions;
        for (int i = 0; i < amount; i++)
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA2_CollectAppleSauceIngredients, string.Format("ingredient{0}", amountComplete + 1 + i), req);
        }
    }

	void CheckRecipe(StateSaveRequest ssr)
	{
		// The checklist lives on the recipe actor, not on the pot. Complete ingredients are
		// ensured on it and all others removed, so the list matches the stored counts exactly.
		Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeAppleSauce);

		var ingrigients = recipeItems.Select(kvp => kvp.Key).ToList();
		var ingrigientsWorking = new List<ActorId>();
		for (int i = 0; i < Actor.State.GetArrayLength(AppleSauceItemsProperty); i++)
		{
			JSONObject jObj = Actor.State.GetArrayValue(AppleSauceItemsProperty, i).Obj;
			ActorId av = (ActorId)(int)jObj.GetNumber("id");
			if (jObj.GetNumber("count") >= recipeItems[av])
			{
				ingrigientsWorking.Add(av);
				ingrigients.Remove(av);
			}
		}

		for (int i = 0; i < ingrigientsWorking.Count; i++)
		{
			ActorState.EnsureItemOnChecklist(actor, ingrigientsWorking[i], ssr);
		}

		for (int i = 0; i < ingrigients.Count; i++)
		{
			ActorState.RemoveItemFromChecklist(actor, ingrigients[i], ssr);
		}
		ssr.Add(actor.State);
		actor.State.FlagAsDirty();
	}
}
