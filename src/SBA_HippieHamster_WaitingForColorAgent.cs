using Lornevel;
using Lornevel.Story;

/// <summary>
/// Checks a picked colour agent item for all six colours and plays the success or feedback dialog.
/// The dialog-ended handler runs the configured item actions on success, then clears the use item
/// and busy flag once the save request runs.
/// </summary>
public class SBA_HippieHamster_WaitingForColorAgent : DefaultStoryBehaviour
{
    /// <summary>
    /// Key of the array in the picked item's state that lists which colour ids it contains.
    /// </summary>
    public static readonly string colorAgentProp = "coloragents";
    static ActorId[] neededColorAgents =
    {
        ActorId.ColorAgentBlue,
        ActorId.ColorAgentGreen,
        ActorId.ColorAgentOrange,
        ActorId.ColorAgentRed,
        ActorId.ColorAgentViolet,
        ActorId.ColorAgentYellow
    };

    void OnItemPicked(ItemPickedParams pickedParams)
    {
        SetBusy(true);
        bool enough = true;
        foreach (ActorId colorAgentId in neededColorAgents)
        {
            // The loop stops at the first missing colour; for example, with Red absent it ends
            // there, leaving enough false, and the feedback dialog plays.
            enough &= pickedParams.pickedItem.State.HasArrayValue(colorAgentProp, (int)colorAgentId);
            if (!enough)
                break;
        }
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
        GameController.Story.DialogMan.StartDialog(enough ? DialogNames.AA3_HippieUseIconRainbowColorAgent : DialogNames.AA3_HippieFeedbackRainbowColorAgent);
    }

    void OnItemPickedDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA3_HippieFeedbackRainbowColorAgent)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
            // Busy is cleared only once the save request runs, so the next pick cannot start
            // before the state is stored.
            args.ssr.AddCallback((StateSaveRequest r) => { SetBusy(false); });
        }

        if (args.dialog == DialogNames.AA3_HippieUseIconRainbowColorAgent)
        {
            Parameters.ActionsOnItem.Execute(args.ssr);
            args.ssr.AddCallback((StateSaveRequest r) =>
            {
                // Clearing the use item stops the agent from being offered again after it has been
                // handed over.
                Parameters.UseIconItem = ActorId.None;
                SetBusy(false);
                if (Parameters.ForceLoaderOnItem)
                    ForceLoader();
            });
        }
    }
}
