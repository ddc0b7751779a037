/*
 * Drives the sheep actors' intro: they stay highlighted until DA5_OntmoetingMrEnMevrNijlschaap is
 * finished, and a click plays the current dialog. When the pigeon's DA5_OntmoetingSnorduif dialog
 * ends, each sheep re-enables oneliners, clears its dialog and behaviour, adds that state to the
 * dialog's save request and removes this component.
 */
using Lornevel;
using Lornevel.Story;

public class SBD_QSheep_IntroQSheep : StoryBehaviour
{
    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override void DoInit()
    {
        actorOneliners.enabled = false;

        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingMrEnMevrNijlschaap))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if(args.dialog == DialogNames.DA5_OntmoetingMrEnMevrNijlschaap)
        {
            Actor.Highlighted = false;
        }

        if(args.dialog == DialogNames.DA5_OntmoetingSnorduif)
        {
            actorOneliners.enabled = true;
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
            // The cleared fields are saved together with the dialog's own state request.
            args.ssr.Add(Actor.State);
            Destroy(this);
        }
    }

}
