/*
 * Lets the player hand the Heron harvested crops one type at a time through a backpack item
 * target. Each pick removes every held actor of that type, adds 5 to the actor's cropsreceived
 * counter, records the type, and plays a dialog after the save. When the counter reaches 25, the
 * QA2_HelpHeron condition is completed and the loader is re-checked.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel.Networking;

public class SBQ_Heron_UseIconHarvestedCrops : StoryBehaviour
{
    /// <summary>
    /// Five crop types, so picking each type once gives 5 × 5 = 25.
    /// </summary>
    private static readonly ActorId[] crops = new ActorId[]{ ActorId.Corn, ActorId.Potato, ActorId.Chicory, ActorId.Leek, ActorId.Pea };
    private static readonly int AmountOfCrops = 25;

    private BackpackItemTarget target;

    protected override void DoInit()
    {
        CreateIconIfNeeded();
    }

    /// <summary>
    /// The icon offers only the types currently in the backpack. If none are held, no target is
    /// created.
    /// </summary>
    private void CreateIconIfNeeded()
    {
        List<ActorId> allCrops = new List<ActorId>();

        for (int i = 0; i < crops.Length; i++)
        {
            if (GameController.Story.BackPack.ContainsActorByObjectId(crops[i]))
                allCrops.Add(crops[i]);
        }

        if (allCrops.Count == 0)
            return;

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, allCrops.ToArray());
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        ActorId item = ipp.pickedItem.ActorId;

        BackPack bp = GameController.Story.BackPack;

        // The array copy means the loop does not enumerate the backpack's collection while
        // removing from it.
        Actor[] allPickedItems = bp.GetActorsWithObjectId(item).ToArray();

        foreach (Actor actor in allPickedItems) 
        {
            bp.Remove(actor.Id, ipp.ssr);
        }

        CreateIconIfNeeded();

        // Adds 5 per pick, whatever number of items was removed. For example, picking Corn,
        // Potato, Chicory, Leek and Pea gives 5, 10, 15, 20, then 25.
        Actor.State.SetNumber("cropsreceived", Actor.State.GetNumber("cropsreceived") + 5);
        Actor.State.AddArrayValue("croptypesreceived", (int)item);
        ipp.ssr.Add(Actor.State);

        // Exact equality, so completion fires only on the pick that lands exactly on 25.
        if(Actor.State.GetNumber("cropsreceived") == AmountOfCrops)
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.QA2_HelpHeron, QuestConditions.QA2_HelpHeron.HelpedHeron, ipp.ssr);

            // The loader check runs after the save, so SBQ_Heron_UseIconHarvestedCrops_Loader sees
            // the completed quest.
            ipp.ssr.AddCallback((StateSaveRequest result) => 
            {
                Actor.ForceLoaderCheck();
            });
        }

        // Every pick plays this dialog after the save, including the final one.
        ipp.ssr.AddCallback((StateSaveRequest result) =>
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.QA2_HeronUseIconHarvestedCrops);
        });
    }
}
