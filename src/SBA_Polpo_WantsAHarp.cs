/*
 * After the harp has been handed to Polpo, moves the harp actor to its spawn in the abyss with no
 * behaviour and queues its state in the save request.
 */
using Lornevel.Story;

public class SBA_Polpo_WantsAHarp : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        Actor actorToLaunch = ipp.pickedItem;
        actorToLaunch.State.SpawnPoint = "HarpSpawn";
        actorToLaunch.State.CurrentScene = GlobalNames.AquarieAbyss;
        actorToLaunch.State.CurrentBehaviour = string.Empty;
        ssr.Add(actorToLaunch.State, false);
    }
}
