public class SBB_Korbin_Dream : StoryBehaviour
{
    protected override void DoInit()
    {
        // Highlights only while the current dialog has not yet been finished.
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        // Clicking always clears the highlight, even before the dialog ends.
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        Actor.Highlighted = false;
    }
}
