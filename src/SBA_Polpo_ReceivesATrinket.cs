using Lornevel.Story;

/// <summary>
/// Takes the trinket given to Polpo out of the backpack and places it back in the abyss.
/// </summary>
public class SBA_Polpo_ReceivesATrinket : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        Actor pickedItem = ipp.pickedItem;
        string objectId = pickedItem.Id;

        //Remove the items that must be removed
        GameController.Story.BackPack.Remove(objectId, ssr);

        //modify item's state to let it free
        pickedItem.State.CurrentBehaviour = string.Empty;
        pickedItem.State.CurrentScene = GlobalNames.AquarieAbyss;
        // The spawn point name comes from the object id, e.g. "Trinket" gives "TrinketSpawn".
        pickedItem.State.SpawnPoint = objectId + "Spawn";
        ssr.Add(pickedItem.State, false);
        // Reinitialise so the item moves to its new scene state right away.
        pickedItem.ForceInitialize();
    }
}
