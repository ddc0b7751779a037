/*
 * Extends the default behaviour so that, after a dialog whose args report node 10 or 16, the
 * planetapian apples are added to the backpack only when new.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lama_GivesApples : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (args.node == 10 || args.node == 16)
        {
            // The dialog's save request is passed along, so the item addition is saved together
            // with the dialog's outcome.
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.PlanetapianApples).AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
        }
    }
}
