/*
 * Targets Soorak once the baby dragon's ice cave dialog has finished, and nothing before that.
 */
using Lornevel.Story;

public class FindLyricsForSelmaMonitor : QuestMonitor
{
    public FindLyricsForSelmaMonitor() { }

    public override ActorId[] Targets
    {
        get
        {
            bool dialogIsFinished = GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_BabyDragonComesToIceCave);
            if (dialogIsFinished)
                return new[] { ActorId.Soorak };
            return QuestMonitor.EmptyActorIdList;
        }
    }
}
