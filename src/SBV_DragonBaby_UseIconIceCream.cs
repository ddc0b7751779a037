/*
 * After the ice cream is used on the dragon baby, it plays the fire animation, waits its length,
 * and starts the made-fire-icecream dialog. When that dialog ends, the plain ice cream in the
 * backpack is swapped for a new fire ice cream actor on the dialog's save request, and the loader
 * is rechecked after the save. The DialogEnded listener lives only from just before the dialog
 * starts until it ends.
 */
using UnityEngine;
using Lornevel.Story;
using System.Collections;

public class SBV_DragonBaby_UseIconIceCream : DefaultStoryBehaviour
{
    /// <summary>
    /// Seconds waited after triggering the fire animation before the dialog starts.
    /// </summary>
    private const float fireAnimDuration = 4.5f;

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        StartCoroutine(MakeFireIcecream());
    }

    IEnumerator MakeFireIcecream()
    {
        GetComponent<DragonBaby>().TriggerFireAnim();
        yield return new WaitForSeconds(fireAnimDuration);

        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA4_DragonBabyMadeFireIcecream);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA4_DragonBabyMadeFireIcecream)
        {
            Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            GiveFireIceCream(args.ssr);
        }
    }

    void GiveFireIceCream(StateSaveRequest ssr)
    {
        BackPack pack = GameController.Story.BackPack;
        // Takes the first IceCream in the backpack; it is removed and replaced by the fire ice
        // cream.
        Actor iceCream = pack.GetFirstActorByObjectId(ActorId.IceCream);//Basic cream is gone now.
        pack.Remove(iceCream.Id, ssr);
        ActorManager actorMan = GameController.Story.ActorMan;
        // The FireIceCream actor found by object id is used as the template for a new actor that
        // goes into the backpack.
        Actor story = actorMan.FindActorByObjectId(ActorId.FireIceCream);
        story = actorMan.CreateNewActor(story);
        GameController.Story.BackPack.Add(story, ssr);
        ssr.AddCallback(delegate(StateSaveRequest r)
        {
            // After the save the loader is rechecked; with the made-fire dialog finished, the
            // use-icon loader is no longer active.
            Actor.ForceLoaderCheck();
        });

        Actions.PressedButtonAction("DragonHelped");
    }
}
