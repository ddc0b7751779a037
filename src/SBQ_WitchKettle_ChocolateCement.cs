/*
 * Kettle behaviour that shows the chocolate cement state. DoInit hides the chocolate only while
 * the QA5_HeksUseIconChocolade dialog is unfinished. The listener shows it when that dialog ends.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_WitchKettle_ChocolateCement : StoryBehaviour
{
    private WitchKettle witchKettle;

    protected override void DoInit()
    {
        witchKettle = GetComponent<WitchKettle>();
        witchKettle.SetWitchKettleState(WitchKettle.KettleStates.ChocolateCement);

        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksUseIconChocolade))
        {
            witchKettle.SetChocolateActive(false);
        }
    }

    /// <summary>
    /// The listener lives as long as the component; OnDestroy removes it again, and the handler
    /// also drops it after the matching dialog.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA5_HeksUseIconChocolade)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
        witchKettle.SetChocolateActive(true);
    }
}
