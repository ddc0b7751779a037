/*
 * Naftoflex collects fuelstones, and the running count lives in the actor state under
 * amountoffuelstones. Init shows the stored count. When an item is used, every fuelstone in the
 * backpack is removed and added to the count, and the count is saved and shown. A feedback dialog
 * plays while the count is still below the number of VA1_CollectPetrol conditions; otherwise the
 * done dialog plays.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel.Story;
using UnityEngine;

public class SBV_Naftoflex_UseIconFuelstones : DefaultStoryBehaviour
{
    private Naftoflex _naftoflex;

    protected override void DoInit() {
        // Base init runs first, so the default behaviour setup is in place before Naftoflex is
        // updated.
        base.DoInit();
        int foundFuelstones = (int) Actor.State.GetNumber("amountoffuelstones");
        _naftoflex = GetComponent<Naftoflex>();
        _naftoflex.EnterBattery();
        _naftoflex.UpdateFuelstones(foundFuelstones);
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp) {
        BackPack backpack = GameController.Story.BackPack;
        IEnumerable<Actor> fuelstones = backpack.GetActorsWithObjectId(ActorId.FuelStone);
        int foundFuelstones = (int) Actor.State.GetNumber("amountoffuelstones");
        // Each stone in the backpack adds one: with 2 stored and 3 carried, the count becomes 5.
        foreach(Actor fuelstone in fuelstones) {
            foundFuelstones++;
            backpack.Remove(fuelstone.Id, ssr);
        }
        Actor.State.SetNumber("amountoffuelstones", (double) foundFuelstones);
        // Queues the updated count on the same save request as the stone removals.
        ssr.Add(Actor.State, false);
        _naftoflex.UpdateFuelstones(foundFuelstones);

        string dialog;
        // With a count of 5 and 6 conditions the feedback dialog plays; with 6 or more the done
        // dialog plays.
        if (foundFuelstones < GameController.Story.QuestMan.GetQuest(QuestId.VA1_CollectPetrol).NbConditions)
        {
            dialog = DialogNames.VA5_ArasUseIconFuelstonesFeedback;
        }
        else {
            dialog = DialogNames.VA5_ArasUseIconFuelstonesDone;
        }
        GameController.Story.StartDialog(dialog);
    }
}
