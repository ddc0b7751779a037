using Lornevel;
using Lornevel.Story;

/**
 * @brief This story behaviour implements logic for the player character when asked by Melia
 * in Melias house for the "Find the backseat elf sisters"
 */
public class SBB_Melia_FindSisters : StoryBehaviour
{
    /// <summary>
    /// Melia is highlighted until her mission dialog has finished.
    /// </summary>
    protected override void DoInit()
    {
        var dm = GameController.Story.DialogMan;
        if(!dm.IsDialogFinished(Actor.CurrentDialog))
            Actor.Highlighted = true;
    }

    /**
    * @brief Makes the DialogManager start a dialog when clicked upon
    */
    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Compares against the fixed dialog name rather than CurrentDialog. The quest is assigned
        // in the same save request that ends the dialog.
        if (args.dialog == DialogNames.BA2_MeliaGeeftMissie)
        {
			Actions.PressedButtonAction("Melia");
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
            GameController.Story.QuestMan.AssignQuest(QuestId.BA2_FindBackElfSisters, args.ssr);
        }
    }
}
