/*
 * In the lava village scene only, plays dialog VA2_SpeurneusWachten once. When that dialog ends,
 * teleports the actor away and then forces it to re-initialise. If another scene is active or the
 * dialog has already finished, init does nothing.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.SceneManagement;

public class SBV_Sp0rn0s_IntroLavaVillage : StoryBehaviour
{
    protected override void DoInit()
    {
        if (SceneManager.GetActiveScene().name != GlobalNames.VernieLavaVillage) return;
        GiveIntroLavaVillageAndLeave();
    }

    private void GiveIntroLavaVillageAndLeave()
    {
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_SpeurneusWachten)) return;

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogHasEnded);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA2_SpeurneusWachten);
    }

    private void OnDialogHasEnded(DialogMessageArgs args)
    {
        //Checken of de terminated dialog, deze dialog is
        if (args.dialog != DialogNames.VA2_SpeurneusWachten) return;
        // Removing the listener here means later DialogEnded messages no longer reach this
        // handler.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogHasEnded);

        InitiateTeleport(() => Actor.ForceInitialize());
    }
}
