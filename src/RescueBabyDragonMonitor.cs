/*
 * Supplies the giver and current targets for the baby dragon rescue quest, which can only be
 * assigned in act 5. The targets depend on which testimony dialogs have finished.
 */
using System.Collections.Generic;
using Lornevel.Story;

internal class RescueBabyDragonMonitor : QuestMonitor
{
    public RescueBabyDragonMonitor()
    {
    }


    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.CurrentAct == 5;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.Sikki};
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // Once Sibold has testified, Solange is the only target left.
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_SiboldTestifies))
                return new[] {ActorId.Solange};
            else
            {
                // Otherwise, every witness whose dialog is unfinished is added in a fixed order.
                // Sibold is always included here, because his dialog is unfinished in this branch.
                // For example, with only Bennie and Panda done, the result is Sibold,
                // HippieHamster, AtlanticPuffinPoppy, Solange.
                List<ActorId> ret = new List<ActorId>();

                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_BennieBeaverTestifies))
                    ret.Add(ActorId.BennieBeaver);
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_PandaBearTestifies))
                    ret.Add(ActorId.Panda);
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_SiboldTestifies))
                    ret.Add(ActorId.Sibold);
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_HippieHamsterTestifies))
                    ret.Add(ActorId.HippieHamster);
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_PoppyTestifies))
                    ret.Add(ActorId.AtlanticPuffinPoppy);
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_SolangeKnowsNothing))
                    ret.Add(ActorId.Solange);

                return ret.ToArray();
            }
        }
    }
}
