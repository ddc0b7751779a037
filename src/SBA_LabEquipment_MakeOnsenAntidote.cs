/*
 * Runs the lab equipment as a four-ingredient mixer, where using each ingredient item sets a named
 * bool in the equipment's actor state. A backpack item target offers only the ingredients not yet
 * used. Each pick destroys the target, removes the item, sets its flag and then rebuilds the
 * target. When all four flags are set, it instead adds the Onsen antidote to the backpack and
 * completes the make-antidote quest condition, all in the pick's save request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lornevel.Story;

public class SBA_LabEquipment_MakeOnsenAntidote : StoryBehaviour
{
	public SBA_LabEquipment_MakeOnsenAntidote()
	{
		// Maps each ingredient actor to the state key of its used flag; the flags live in actor
		// state that each pick adds to the save request.
		Dictionary<ActorId, string> dictionary = new Dictionary<ActorId, string>();
		dictionary.Add(ActorId.SampleWater, "water");
		dictionary.Add(ActorId.LilyDust, "lilydust");
		dictionary.Add(ActorId.NeverEverAcid, "nevereveracid");
		dictionary.Add(ActorId.NightJasmine, "nightjasmine");
		this._ingredients = dictionary;
	}

	protected override void DoInit()
	{
		this.CreateTarget();
	}

	private void CreateTarget()
	{
		this._target = base.gameObject.AddComponent<BackpackItemTarget>();
		this._target.showIconDistance = this.Info.interactionDistance;
		List<ActorId> list = new List<ActorId>();
		foreach (KeyValuePair<ActorId, string> keyValuePair in this._ingredients)
		{
			// Example: with water and lilydust flagged, the target offers only NeverEverAcid and
			// NightJasmine.
			if (!this.Actor.State.GetBool(keyValuePair.Value))
			{
				list.Add(keyValuePair.Key);
			}
		}
		this._target.Init(this.Info.UseIconAnchor, list.ToArray());
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		// The current target is removed on every pick; a new one is added only when ingredients
		// remain.
		UnityEngine.Object.Destroy(this._target);
		Actor pickedItem = ipp.pickedItem;
		BackPack backPack = GameController.Story.BackPack;
		backPack.Remove(pickedItem.Id, ipp.ssr);
		// Indexing throws KeyNotFoundException if the picked actor is not one of the four
		// ingredients.
		this.Actor.State.SetBool(this._ingredients[pickedItem.ActorId], true);
		ipp.ssr.Add(this.Actor.State, false);
		// Checked after setting the flag, so the fourth pick completes the recipe rather than
		// rebuilding an empty target.
		if (this.HasCompletedRecipe())
		{
			Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.AntidoteOnsen);
			actor.AddToBackPack(ipp.ssr, AddToBackpackAcquireOption.WhenNew);
			GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_MakeAntidoteOnsen, QuestConditions.AA2_MakeAntidoteOnsen.Antidote, ipp.ssr);
		}
		else
		{
			// The rebuilt target re-reads the flags, so it leaves out the ingredient just used.
			this.CreateTarget();
		}
	}

	/// <summary>
	/// True only when every ingredient flag in actor state is set.
	/// </summary>
	private bool HasCompletedRecipe()
	{
		foreach (KeyValuePair<ActorId, string> keyValuePair in this._ingredients)
		{
			if (!this.Actor.State.GetBool(keyValuePair.Value))
			{
				return false;
			}
		}
		return true;
	}

	private readonly Dictionary<ActorId, string> _ingredients;

	private BackpackItemTarget _target;
}
