/*
 * Lets the player retry Aras's colour-key dialogs and hands out a colour key depending on which
 * dialog ended and at which node. A click picks the dialog from the finished-dialog history and
 * the backpack, starts it, and registers a DialogEnded listener. When that dialog ends, the
 * listener is removed and the end node is matched against four node tables, one per key. _isBusy
 * blocks further clicks from the click until that dialog ends.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;
using System.Collections.Generic;

public class SBA_Aras_HelpingSolvingColorKeyPuzzle : StoryBehaviour
{
    private bool _isBusy;
    private bool _currentlyHasColorKey;
    private string _dialog;

    /// <summary>
    /// Each table maps a try dialog to the end nodes that award its key. The tables are tested One
    /// to Four and the first hit wins, so ending TryTwo at node 16 gives ColorKeyThree, while
    /// TryOne ending at node 5 gives nothing.
    /// </summary>
    private static Dictionary<string, int[]> colorKeyOne = new Dictionary<string, int[]>()
    {
        { DialogNames.AA4_ArasColorKeyTryOne, new int[]{16,22} },
        { DialogNames.AA4_ArasColorKeyTryTwo, new int[]{11} },
        { DialogNames.AA4_ArasColorKeyTryThree, new int[]{11} }
    };

    private static Dictionary<string, int[]> colorKeyTwo = new Dictionary<string, int[]>()
    {
        { DialogNames.AA4_ArasColorKeyTryOne, new int[]{17} },
        { DialogNames.AA4_ArasColorKeyTryTwo, new int[]{17} },
        { DialogNames.AA4_ArasColorKeyTryThree, new int[]{17} }
    };

    private static Dictionary<string, int[]> colorKeyThree = new Dictionary<string, int[]>()
    {
        { DialogNames.AA4_ArasColorKeyTryOne, new int[]{25} },
        { DialogNames.AA4_ArasColorKeyTryTwo, new int[]{16} },
        { DialogNames.AA4_ArasColorKeyTryThree, new int[]{13} }
    };

    private static Dictionary<string, int[]> colorKeyFour = new Dictionary<string, int[]>()
    {
        { DialogNames.AA4_ArasColorKeyTryOne, new int[]{30} },
        { DialogNames.AA4_ArasColorKeyTryTwo, new int[]{15} },
        { DialogNames.AA4_ArasColorKeyTryThree, new int[]{15} },
        { DialogNames.AA4_ArasColorKeyTryFour, new int[]{10} }
    };

    protected override void DoInit()
    {
        _currentlyHasColorKey = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ColorKey);
        // Highlighted only when no colour key is in the backpack at init.
        Actor.Highlighted = !_currentlyHasColorKey;
    }

    protected override void OnClickInRange()
    {
        if(_isBusy){ return; }
        Actor.Highlighted = false;
        _isBusy = true;
        _dialog = GetDialogToPlay();
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        GameController.Story.DialogMan.StartDialog(_dialog);
    }

    /// <summary>
    /// With a key in the backpack, the latest finished try is replayed (TryFour over TryThree over
    /// TryTwo, else TryOne). Without a key, the try after the latest finished one is offered: if
    /// TryOne and TryTwo are finished it gives TryThree, and if TryThree is finished it gives
    /// TryFour.
    /// </summary>
    private string GetDialogToPlay()
    {
        DialogManager dm = GameController.Story.DialogMan;

        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ColorKey))
        {
            if(dm.IsDialogFinished(DialogNames.AA4_ArasColorKeyTryFour))
            {
                return DialogNames.AA4_ArasColorKeyTryFour;
            }
            if (dm.IsDialogFinished(DialogNames.AA4_ArasColorKeyTryThree))
            {
                return DialogNames.AA4_ArasColorKeyTryThree;
            }
            if (dm.IsDialogFinished(DialogNames.AA4_ArasColorKeyTryTwo))
            {
                return DialogNames.AA4_ArasColorKeyTryTwo;
            }
            return DialogNames.AA4_ArasColorKeyTryOne;
        }

        if (dm.IsDialogFinished(DialogNames.AA4_ArasColorKeyTryThree))
        {
            return DialogNames.AA4_ArasColorKeyTryFour;
        }
        if (dm.IsDialogFinished(DialogNames.AA4_ArasColorKeyTryTwo))
        {
            return DialogNames.AA4_ArasColorKeyTryThree;
        }
        if (dm.IsDialogFinished(DialogNames.AA4_ArasColorKeyTryOne))
        {
            return DialogNames.AA4_ArasColorKeyTryTwo;
        }
        return DialogNames.AA4_ArasColorKeyTryOne;
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // DialogEnded is broadcast for every dialog, so only the one started here is handled, and
        // the listener is dropped before any key is given.
        if (args.dialog == _dialog)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

            if(ShouldGiveColorKey(colorKeyOne, args.dialog, args. node))
            {
                GiveChosenColorKey(InstanceIds.ColorKeyOne, args.ssr);
            }
            else if (ShouldGiveColorKey(colorKeyTwo, args.dialog, args.node))
            {
                GiveChosenColorKey(InstanceIds.ColorKeyTwo, args.ssr);
            }
            else if (ShouldGiveColorKey(colorKeyThree, args.dialog, args.node))
            {
                GiveChosenColorKey(InstanceIds.ColorKeyThree, args.ssr);
            }
            else if (ShouldGiveColorKey(colorKeyFour, args.dialog, args.node))
            {
                GiveChosenColorKey(InstanceIds.ColorKeyFour, args.ssr);
            }

            _isBusy = false;
        }
    }

    private bool ShouldGiveColorKey(Dictionary<string, int[]> colorKeyDictionary, string dialog, int node)
    {
        return colorKeyDictionary.ContainsKey(dialog) && colorKeyDictionary[dialog].Contains(node);
    }

    /// <summary>
    /// The key string is used both to look up the key actor by state id and as a flag on this
    /// actor's own state; both changes go into the dialog's save request.
    /// </summary>
    private void GiveChosenColorKey(string colorKey, StateSaveRequest ssr)
    {
        Actor a = GameController.Story.ActorMan.GetActorByStateId(colorKey);
        a.AddToBackPack(ssr);
        Actor.State.SetBool(colorKey, true);
        ssr.Add(Actor.State);
    }
}
