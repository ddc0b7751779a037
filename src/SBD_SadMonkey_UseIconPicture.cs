/*
 * Lets the player hand the monkey picture to the monkey. A backpack target for
 * ActorId.MonkeyPicture is added at the useAnchor child, and picking the item starts
 * DA5_UseIconFoto; the node the dialog ends on decides the outcome. Nodes for an incomplete or
 * uncombined picture clear the dialog's "isfinished" flag. The giving nodes swap the picture for
 * the binoculars, and after the save the target is removed, the "Binocular" object is hidden and a
 * loader check is forced.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_SadMonkey_UseIconPicture : StoryBehaviour
{
    private static readonly int gavePictureDialogNode1 = 18;
    private static readonly int gavePictureDialogNode2 = 30;

    private static readonly int picturenotcompletenode = 33;
    private static readonly int picturenotcombinednode1 = 36;
    private static readonly int picturenotcombinednode2 = 37;

    /// <summary>
    /// Set by OnItemPicked and read when the dialog ends on a giving node, so the dialog must have
    /// been started through OnItemPicked.
    /// </summary>
    ItemPickedParams itemPicked;

    protected override bool PreLoadOneliners { get { return true; } }

    protected override void DoInit()
    {
        actorOneliners.enabled = true;
        InitTarget();

        if (GetComponent<Monkey>() != null)
        {
            GetComponent<Monkey>().SetHappy();
        }
    }

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if(args.dialog != DialogNames.DA5_UseIconFoto)
            return;

        if(args.node == picturenotcompletenode
            || args.node == picturenotcombinednode1
            || args.node == picturenotcombinednode2)
        {
            var monkeyDialog = GameController.Story.DialogMan.GetDialogState(DialogNames.DA5_UseIconFoto);
            monkeyDialog.SetBool("isfinished", false);
            args.ssr.Add(monkeyDialog);
        }
        else if(args.node == gavePictureDialogNode1 || args.node == gavePictureDialogNode2)
        {
            var binoculars = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Binoculars);
            binoculars.AddToBackPack(args.ssr);
            GameController.Story.BackPack.Remove(itemPicked.pickedItem.Id, args.ssr);

            // Registered on the same request as the backpack changes, so the cleanup and loader
            // check follow them; the loader's ready test looks for the binoculars in the backpack.
            args.ssr.AddCallback((result) =>
            {
                Destroy(gameObject.GetComponent<BackpackItemTarget>());
                var pipe = GameObject.Find("Binocular");
                if (pipe != null)
                {
                    pipe.SetActive(false);
                }

                // Force a check of the loader not to be delayed until the next scene
                Actor.ForceLoaderCheck();
            });
        }
        else
        {
            Debug.LogError("Picture was given to the sad monkey, but the dialog did not end correctly.");
        }
    }

    private void InitTarget()
    {
        var bb = gameObject.AddComponent<BackpackItemTarget>();

        bb.showIconDistance = 5f;
        bb.Init(gameObject.FindChild("useAnchor").transform, ActorId.MonkeyPicture);
    }

    private void OnItemPicked(ItemPickedParams pickResult)
    {
        itemPicked = pickResult;
        GameController.Story.DialogMan.StartDialog(DialogNames.DA5_UseIconFoto);
    }
}
