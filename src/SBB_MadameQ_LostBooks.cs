/*
 * Lets Madame Q accept returned books. Init attaches a backpack target for books. Each picked book
 * is taken out of the backpack, added to the booksReceived array, and re-placed out of sight in
 * the library with its shelf position. When the count reaches MaxNrOfBook, the closing dialog
 * plays, the lost books condition is completed, the target is removed and the loader is rechecked
 * in the save callback. Earlier books only play a feedback dialog.
 */
using System.Collections.Generic;
using Lornevel.Story;
using UnityEngine;

public class SBB_MadameQ_LostBooks : StoryBehaviour
{
    public static readonly int MaxNrOfBook = 3;
    /// <summary>
    /// Maps each returnable book's instance id to its shelf. A book id outside these three keys
    /// makes the lookup in OnItemPicked throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<string, string> ShelfPositions = new Dictionary<string, string>
    {
        {InstanceIds.Book_MoonstoneCultivation, "bibliashelfB015"},
        {InstanceIds.Book_TravelThroughTime, "bibliashelfB016"},
        {InstanceIds.Book_PINCodes, "bibliashelfB017"},
    };

    private BackpackItemTarget target;

    protected override void DoInit()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Book);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Lornevel.Story.Actor pickedItemActor = GameController.Story.ActorMan.GetActorByStateId(ipp.pickedItem.Id);
        // Both states join the picked item's save request before they are changed below.
        ipp.ssr.Add(Actor.State);
        ipp.ssr.Add(pickedItemActor.State);
        GameController.Story.BackPack.Remove(pickedItemActor.Id, ipp.ssr);
        Actor.State.AddArrayValue("booksReceived", pickedItemActor.Id);
        pickedItemActor.State.SetString("shelfPos", ShelfPositions[pickedItemActor.Id]);
        // Always refresh actor when a new book is returned
        pickedItemActor.State.SetBool("enabled", true);
        pickedItemActor.State.SpawnPoint = "outOfSightBookSpawn";
        pickedItemActor.State.CurrentScene = GlobalNames.BibliaSceneName;
        pickedItemActor.Init(GameController.Instance.CurrentScene);
        // The count is read after the add. The first two books give 1 and 2 and play feedback; the
        // third gives 3, which meets the limit of 3.
        if (Actor.State.GetArrayLength("booksReceived") >= MaxNrOfBook)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.BA4_MQBoekenBiblia);
            GameController.Story.QuestMan.CompleteCondition(
                QuestId.BA4_BringBackLostBooks,
                QuestConditions.BA4_BringBackLostBooks.DeliveredLostBooks,
                ipp.ssr
            );
            ipp.ssr.AddCallback(result =>
            {
                Actor.ForceLoaderCheck();
            });
            // The target is destroyed at once, while the loader check waits for the save callback.
            Destroy(target);
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.BA4_MQBoekenBibliaFeedback);
        }
    }
}
