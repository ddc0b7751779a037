/*
 * Lists Kosmon and Oculientje as targets until each one's visit dialog has finished, and returns
 * an empty array when both have finished. For example, with only Kosmon done, the result is just
 * Oculientje.
 */
using System.Collections.Generic;
using Lornevel.Story;

public class VisitSpeurneusMonitor : QuestMonitor
{
    public VisitSpeurneusMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            List<ActorId> targets = new List<ActorId>();
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA1_KosmonVisitSpeurneus))
                targets.Add(ActorId.Kosmon);
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA1_OculientjeVisitSpeurneus))
                targets.Add(ActorId.Oculientje);
            return targets.ToArray();
        }
    }
}
