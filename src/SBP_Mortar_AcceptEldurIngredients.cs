using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// StoryBehaviour for the mortar accepting ingredient for making Eldur.
/// </summary>
public class SBP_Mortar_AcceptEldurIngredients : StoryBehaviour
{
    private BackpackItemTarget _target;
    /// <summary>
    /// While busy the mortar has no item target, which stops a second item being dropped before the
    /// save finishes.
    /// </summary>
    private bool _busy;
    
    private static readonly string AddedWasilangosProperty = "addedWasilangos";
    private static readonly string AddedKijaniProperty = "addedKijani";
    /// <summary>
    /// A picked item is accepted only if the backpack holds at least this many; fewer leaves
    /// everything untouched.
    /// </summary>
    private static readonly int NbWasilangosNeeded = 2;
    private static readonly int NbKijaniNeeded = 6;

    private static readonly string NotEnoughWasilangosOneliner = "NotEnoughWasilangos";
    private static readonly string NotEnoughKijaniOneliner = "NotEnoughKijani";
    
    private bool CheckIfWasilangosAdded() => Actor.State.GetBool(AddedWasilangosProperty);
    private bool CheckIfKijaniAdded() => Actor.State.GetBool(AddedKijaniProperty);

    protected override void DoInit()
    {
        var behaviour = GetComponent<MortarBehaviour>();
        
        //Show ingredients already added to the mortar
        bool addedWasilango = CheckIfWasilangosAdded();
        bool addedKijani = CheckIfKijaniAdded();
        behaviour.ToggleWasilangos(addedWasilango);
        behaviour.ToggleKijani(addedKijani);
        
        //If all ingredients are added, do not create new target
        SetBusy(addedWasilango && addedKijani);
    }

    //Destroy the Mortar's custom target when the mortar gets destroyed (and therefore also the SBP)
    private void OnDestroy()
    {
        if (_target != null)
        {
            Destroy(_target);
        }
    }

    protected void SetBusy(bool value)
    {
        _busy = value;
        // Going busy removes the target so the use icon disappears during processing.
        if (_busy && _target != null)
        {
            Destroy(_target);
            _target = null;
        }
        // Going idle recreates the target, listing only ingredients still missing.
        if (!_busy)
        {
            CreateTarget();
        }
    }

    private void CreateTarget()
    {
        if (_target == null)
        {
            var possibleItems = new List<ActorId>();
            if (!CheckIfWasilangosAdded())
            {
                possibleItems.Add(ActorId.Wasilango);
            }
            if (!CheckIfKijaniAdded())
            {
                possibleItems.Add(ActorId.Kijani);
            }
            
            // With both ingredients added the list is empty and no target is created.
            if (possibleItems.Count > 0)
            {
                _target = gameObject.AddComponent<BackpackItemTarget>();
                _target.showIconDistance = Info.interactionDistance;
                _target.Init(Info.UseIconAnchor, possibleItems.ToArray());
            }
        }
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Busy first so no further item can be dropped until the save callback runs.
        SetBusy(true);
        var behaviour = GetComponent<MortarBehaviour>();
        if (ipp.pickedItem.ActorId == ActorId.Wasilango)
        {
            if (TryToAddIngredient(ActorId.Wasilango, NbWasilangosNeeded, AddedWasilangosProperty, ipp.ssr))
            {
                behaviour.ToggleWasilangos(true);
            }
            else
            {
                PlayerOneliners.SpeakOneliner(NotEnoughWasilangosOneliner, 1, true);
            }
        }
        if (ipp.pickedItem.ActorId == ActorId.Kijani)
        {
            if (TryToAddIngredient(ActorId.Kijani, NbKijaniNeeded, AddedKijaniProperty, ipp.ssr))
            {
                behaviour.ToggleKijani(true);
            }
            else
            {
                PlayerOneliners.SpeakOneliner(NotEnoughKijaniOneliner, 1, true);
            }
        }
        // Both flags true means Eldur is made; the flags are then cleared so the mortar can start
        // a fresh batch.
        if (CheckIfKijaniAdded() && CheckIfWasilangosAdded())
        {
            //Player has added all ingredients for making Eldur
            var itemToMake = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Eldur);
            // WhenNew only treats the item as newly acquired if the player did not have it
            // already.
            itemToMake.AddToBackPack(ipp.ssr, AddToBackpackAcquireOption.WhenNew);
            ClearState(ipp.ssr);
            behaviour.ClearVisual();
            //Complete quest
            GameController.Story.QuestMan.CompleteCondition(QuestId.PA3_MakeEldur, QuestConditions.PA3_MakeEldur.MadeEldur, ipp.ssr);
        }
        
        // The target returns only after the save request is processed, keeping backpack and mortar
        // state in step.
        ipp.ssr.AddCallback(_ =>
        {
            SetBusy(false);
            //ForceLoader for opening movement with the added ingredient
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        });
    }
    
    /// <summary>
    /// Checks whether the ingredient item can be taken from the backpack.
    /// If so, take it and add it to the state
    /// </summary>
    /// <param name="ingredient">ActorId of the ingredient to be added</param>
    /// <param name="nbNeeded">Amount of this ingredient needed for the mortar</param>
    /// <param name="addedProperty">State (bool) property whether this ingredient is added to the mortar</param>
    /// <param name="ssr">State save request for removal from backpack and adding to the mortar</param>
    private bool TryToAddIngredient(ActorId ingredient, int nbNeeded, string addedProperty, StateSaveRequest ssr)
    {
        var backpack = GameController.Story.BackPack;
        var options = backpack.GetActorsWithObjectId(ingredient).ToArray();
        // Example: with 6 Kijani needed and 5 in the backpack, nothing is removed and false is
        // returned.
        if (options.Length >= nbNeeded)
        {
            // Only the first nbNeeded matches are removed; any extra copies stay in the backpack.
            for (int i = 0; i < nbNeeded; i++)
            {
                backpack.Remove(options[i].Id, ssr);
                Actor.State.SetBool(addedProperty, true);
                ssr.Add(Actor.State, false);
            }
            return true;
        }
        return false;
    }

    private void ClearState(StateSaveRequest ssr)
    {
        Actor.State.SetBool(AddedWasilangosProperty, false);
        Actor.State.SetBool(AddedKijaniProperty, false);
        ssr.Add(Actor.State, false);
    }
}
