/*
 * Points the quest at Memo until the AA2_MemoTimelock_done dialog has finished, and gives it no
 * targets after that. No giver or assignability rule is set here.
 */
using Lornevel.Story;

public class StopHydiraPortAquasMonitor : QuestMonitor
{
    public StopHydiraPortAquasMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_MemoTimelock_done))
                return new[] {ActorId.Memo};
            else
                return QuestMonitor.EmptyActorIdList;
        }
    }
}
