/*
 * Reports the threatening-letters case, assignable when either the open or the closed Book of
 * Origin is in the backpack, with Kosmon as giver.
 */
using Lornevel.Story;

public class SolveCaseThreateningLettersMonitor : QuestMonitor
{
    public SolveCaseThreateningLettersMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BookOfOriginOpen) || GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BookOfOriginClosed);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Kosmon };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // The checks run in order. Holding ThreateningLetterOne points to the examination
            // table. Otherwise the target is Lycia until her fingerprints dialog is done, then
            // Kosmon until his letters dialog is done, and after that there is no target.
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ThreateningLetterOne))
            {
                return new ActorId[] { ActorId.EtceteraExaminationTable };
            }
            else if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints))
            {
                return new ActorId[] { ActorId.Lycia };
            }
            else if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_KosmonUseIconThreateningLetters))
            {
                return new ActorId[] { ActorId.Kosmon };
            }
            else
            {
                return EmptyActorIdList;
            }
        }
    }
}
