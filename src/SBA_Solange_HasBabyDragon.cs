/*
 * Story behaviour that runs after a dialog on it ends. It moves the catching-snakes book actor to
 * shelf "bibliashelfB030" in the scene named by BibliaSceneName, enables it, saves its state and
 * has the player speak the "CatchingSnakes" one-liner.
 */
using UnityEngine;

public class SBA_Solange_HasBabyDragon : DefaultStoryBehaviour
{
    protected override void AfterDialogActions (Lornevel.Story.DialogMessageArgs args)
    {
        AddBookToBiblia();
    }

    void AddBookToBiblia ()
    {
        Lornevel.Story.Actor book = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.Book_CatchingSnakes);
        book.State.SetString("shelfPos", "bibliashelfB030");
        book.State.SetBool("enabled", true);
        book.State.SpawnPoint = "outOfSightBookSpawn";
        book.State.CurrentScene = GlobalNames.BibliaSceneName;
        // The save request holds only the book's state, so only that actor's changes are written
        // here.
        Lornevel.Story.StateSaveRequest save = new Lornevel.Story.StateSaveRequest();
        save.Add(book.State);
        save.Execute();
        PlayerOneliners.SpeakOneliner("CatchingSnakes");
    }
}
