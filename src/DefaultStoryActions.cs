/*
 * Records story actions as JSON inside an actor state object stored under one key, then replays
 * them against the backpack, actor manager and quest manager. The actions are items to give, items
 * to remove, quests to assign, quest conditions to complete and one checklist update. The builder
 * methods append entries to arrays under fixed keys. Execute reads those arrays back in a fixed
 * order and passes one save request to every change.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class DefaultStoryActions
{
	/// <summary>
	/// Actor state that holds the action object; several instances can share one state, each under
	/// its own propertyName key.
	/// </summary>
	readonly ActorState state;
	readonly string propertyName;

	public DefaultStoryActions(ActorState state, string propertyName)
	{
		this.state = state;
		this.propertyName = propertyName;
	}
	
	/// <summary>
	/// Keys of the arrays inside the action object; an absent key means there is nothing of that
	/// kind to execute.
	/// </summary>
	const string ItemsToGiveProp = "toadd";
	const string ItemsToRemoveProp = "toremove";
	const string QuestsToAssignProp = "assign";
	const string ConditionsQuestProp = "conditionsquest";
	const string QuestProp = "quest";
	const string ConditionsProp = "conditions";


	const string ChecklistProp = "checklist";
	const string ChecklistItems = "checklistitems";
	const string CheckListActors = "checklistactors";

	/// <summary>
	/// Keys of each give entry, read back by ExecuteAddToBackpack.
	/// </summary>
	const string ObjectIdProp = "objid";
	const string CopyProp = "copy";
	const string DontShowAcquireProp = "dontshowacquire";



	/// <summary>
	/// Looked up in state on every access rather than cached, so it assumes the object already
	/// exists there, as the parameter classes' SetDefaults create it.
	/// </summary>
	JSONObject StoryActions { get { return state.GetObject(propertyName); } }

	ActorManager actorMan { get { return GameController.Story.ActorMan; }
	}
	BackPack backpack { get { return GameController.Story.BackPack; }
	}
	QuestManager questMan { get { return GameController.Story.QuestMan; }
	}

	/// <summary>
	/// Chainable form that creates a new copy and shows the acquire notice only when the item is
	/// new.
	/// </summary>
	public DefaultStoryActions AddItemToGive(ActorId id)
	{
		AddItemToGive(id, true);
		return this;
	}

	public void AddItemToGive(ActorId id, bool createNewCopy)
	{
		AddItemToGive(id, createNewCopy, false);
	}

	public void AddItemToGive(ActorId id, bool createNewCopy, bool dontShowAcquire)
	{
		// The enum is stored as an int and cast back when executed.
		JSONObject item = new JSONObject { 
			{ObjectIdProp, (int)id},
			{CopyProp, createNewCopy},
			{DontShowAcquireProp, dontShowAcquire}
		};

		AddToArray(ItemsToGiveProp, item);
	}

	/// <summary>
	/// Each entry removes at most one backpack actor, so adding the same id twice removes two
	/// copies.
	/// </summary>
	public DefaultStoryActions AddItemToRemove(ActorId id)
	{
		AddToArray(ItemsToRemoveProp, (int)id);
		return this;
	}

	public DefaultStoryActions AddQuestToAssign(QuestId quest)
	{
		AddToArray(QuestsToAssignProp, (int)quest);
		return this;
	}

	/// <summary>
	/// The array is created on first use, which is why the Execute methods can test ContainsKey to
	/// skip empty kinds; the state is flagged dirty so the change is saved.
	/// </summary>
	void AddToArray(string property, JSONValue value)
	{
		JSONArray arrayToModify;
		if (!StoryActions.ContainsKey(property))
		{
			arrayToModify = new JSONArray();
			StoryActions.Add(property, arrayToModify);
		}
		else
		{
			arrayToModify = StoryActions.GetArray(property);
		}

		arrayToModify.Add(value);
				
		state.FlagAsDirty();
	}

	/// <summary>
	/// Each call adds its own entry pairing a quest with condition names, so two calls for one
	/// quest give two entries that run in order.
	/// </summary>
	public void SetConditionsToComplete(QuestId quest, params string[] conditions)
	{
		JSONArray conditionArray = new JSONArray();
		for (int i = 0, cnt = conditions.Length; i < cnt; i++)
		{
			conditionArray.Add(conditions[i]);
		}

		JSONObject questcondition = new JSONObject {
			{QuestProp, (int)quest},
			{ConditionsProp, conditionArray},
		};

		AddToArray(ConditionsQuestProp, questcondition);
	}

	public void SetConditionToComplete(QuestId quest, string condition)
	{
		SetConditionsToComplete(quest, new string[] { condition });
	}

	public void SetChecklistItems(ActorId checklist, ActorId[] actors)
	{
		SetChecklistItems(checklist, actors, null);
	}
	public void SetChecklistItems(ActorId checklist, string[] items)
	{
		SetChecklistItems(checklist, null, items);
	}
	public void SetChecklistItems(ActorId checklist, ActorId actor)
	{
		SetChecklistItems(checklist, new[] { actor }, null);
	}
	public void SetChecklistItem(ActorId checklist, string item)
	{
		SetChecklistItems(checklist, null, new[] { item });
	}

	/// <summary>
	/// The checklist id and both arrays are written as direct keys of the action object rather than
	/// appended, so one action set holds one checklist; a null array is stored as an empty array.
	/// </summary>
	public void SetChecklistItems(ActorId checklist, ActorId[] actors, string[] items)
	{
		StoryActions.Add(ChecklistProp, (int)checklist);

		JSONArray actorsArray = new JSONArray();
		if (actors != null)
		{
			for (int i = 0, cnt = actors.Length; i < cnt; i++)
			{
				actorsArray.Add((int)actors[i]);
			}
		}

		StoryActions.Add(CheckListActors, actorsArray);

		JSONArray itemsArray = new JSONArray();
		if (items != null)
		{
			for (int i = 0, cnt = items.Length; i < cnt; i++)
			{
				itemsArray.Add(items[i]);
			}
		}
		StoryActions.Add(ChecklistItems, itemsArray);
	}

	/// <summary>
	/// Removal runs before giving, so removing and giving the same object id takes away an existing
	/// copy before the new one arrives. Quests are assigned before their conditions are completed.
	/// </summary>
	public void Execute(StateSaveRequest ssr)
	{
		ExecuteRemoveFromBackPack(ssr);
		ExecuteAddToBackpack(ssr);
		ExecuteChecklist(ssr);
		ExecuteAssignQuests(questMan, ssr);
		ExecuteCompleteConditions(questMan, ssr);
	}
	
	void ExecuteAddToBackpack(StateSaveRequest ssr)
	{
		if (!StoryActions.ContainsKey(ItemsToGiveProp))
		{
			return;
		}

		var toAdd = StoryActions.GetArray(ItemsToGiveProp);
		for (int i = 0, cnt = toAdd.Length; i < cnt; i++)
		{
			// The entry's object id finds the template actor; with the copy flag set, a new actor
			// is made from it and that copy is added instead.
			JSONObject obj = toAdd[i].Obj;
			Actor actor = actorMan.FindActorByObjectId((int)obj.GetNumber(ObjectIdProp));

			if (obj.GetBoolean(CopyProp))
			{
				actor = actorMan.CreateNewActor(actor);
			}

			// dontshowacquire true gives Never, false gives WhenNew.
			AddToBackpackAcquireOption option = obj.GetBoolean(DontShowAcquireProp) ? AddToBackpackAcquireOption.Never : AddToBackpackAcquireOption.WhenNew;

			actor.AddToBackPack(ssr, option);
		}
	}
	void ExecuteRemoveFromBackPack(StateSaveRequest ssr)
	{
		if (!StoryActions.ContainsKey(ItemsToRemoveProp))
		{
			return;
		}

		JSONArray toRemove = StoryActions.GetArray(ItemsToRemoveProp);
		for (int i = 0, cnt = toRemove.Length; i < cnt; i++)
		{
			// Only the first matching actor in the backpack is removed; when none matches, the
			// entry is skipped.
			Actor[] actors = backpack.GetActorsWithObjectId((int)toRemove[i].Number).ToArray();
			if (actors.Length == 0)
			{
				continue;
			}
			backpack.Remove(actors[0].Id, ssr);
		}
	}

	void ExecuteAssignQuests(QuestManager questman, StateSaveRequest req)
	{
		if (StoryActions.ContainsKey(QuestsToAssignProp))
		{
			JSONArray toAssign = StoryActions.GetArray(QuestsToAssignProp);
			for (int i = 0, cnt = toAssign.Length; i < cnt; i++)
			{
				questman.AssignQuest((QuestId)((int)toAssign[i].Number), req, null);
			}
		}
	}

	void ExecuteCompleteConditions(QuestManager questman, StateSaveRequest req)
	{
		if (StoryActions.ContainsKey(ConditionsQuestProp))
		{
			JSONArray conditions = StoryActions.GetArray(ConditionsQuestProp);
			for (int i = 0, cnt = conditions.Length; i < cnt; i++)
			{
				// Each entry holds one quest and a list of condition names, all completed in
				// listed order.
				QuestId id = (QuestId)((int)conditions[i].Obj.GetNumber(QuestProp));
				
				JSONArray conditionArray = conditions[i].Obj.GetArray(ConditionsProp);
				for (int j = 0, cnt2 = conditionArray.Length; j < cnt2; j++)
				{
					questman.CompleteCondition(id, conditionArray[j].Str, req);
				}
			}
		}
	}

	void ExecuteChecklist(StateSaveRequest ssr)
	{
		if (StoryActions.ContainsKey(ChecklistProp))
		{
			// A checklist actor held in the backpack comes first, and the actor manager is
			// searched by the same object id only when the backpack has none.
			var actor = GameController.Story.BackPack.GetFirstActorByObjectId((int)StoryActions.GetNumber(ChecklistProp));
			if (actor == null)
			{
				actor = actorMan.FindActorByObjectId((int)StoryActions.GetNumber(ChecklistProp));
			}
			if (StoryActions.ContainsKey(ChecklistItems))
			{
				JSONArray items = StoryActions.GetArray(ChecklistItems);
				for (int i = 0, cnt = items.Length; i < cnt; i++)
				{
					// String items are handled before actor ids, both on the same checklist actor.
					ActorState.EnsureItemOnChecklist(actor, items[i].Str, ssr);
				}
			}

			if (StoryActions.ContainsKey(CheckListActors))
			{
				JSONArray actors = StoryActions.GetArray(CheckListActors);
				for (int i = 0, cnt = actors.Length; i < cnt; i++)
				{
					ActorId id = (ActorId)((int)actors[i].Number);
					ActorState.EnsureItemOnChecklist(actor, id, ssr);
				}
			}
		}
	}

}
