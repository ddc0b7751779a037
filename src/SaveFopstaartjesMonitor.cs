/*
 * Makes the quest assignable once the AA3_BalthasarReminderFixShip dialog has finished.
 * AtlanticPuffinPebbels is both its giver and its only target.
 */
using Lornevel.Story;

public class SaveFopstaartjesMonitor : QuestMonitor
{
    public SaveFopstaartjesMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_BalthasarReminderFixShip);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.AtlanticPuffinPebbels};
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new[]
                   {
                       ActorId.AtlanticPuffinPebbels
                   };
        }
    }
}
