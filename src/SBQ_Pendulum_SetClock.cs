/*
 * Pendulum behaviour that offers the clock minigame. A click starts the actor's current dialog.
 * When that dialog ends on the start node, the KnightPendulum minigame begins. The minigame's
 * finished event forces a loader check, which lets the loader test the clock hands.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Pendulum_SetClock : StoryBehaviour
{
    /// <summary>
    /// This is the dialog node after which the clock game begins; a dialog ending on any other node
    /// leaves the minigame unstarted.
    /// </summary>
    private static readonly int StartClockNode = 14;
    
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    public void OnEnable()
    {
        // The event is subscribed on enable and removed on disable.
        GetComponent<KnightPendulum>().ClockGameFinished += OnClockGameFinished;
    }
    

    public void OnDisable()
    {
        GetComponent<KnightPendulum>().ClockGameFinished -= OnClockGameFinished;
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
    
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        if (args.node == StartClockNode)
        {
            GetComponent<KnightPendulum>().StartClockGame();
        }
    }
    
    private void OnClockGameFinished()
    {
        Actor.ForceLoaderCheck();
    }
}
