/*
 * Guides the formula search. It is assignable while SaveBalthasar is assigned and is given by
 * Speurneus.
 */
using System.Collections.Generic;
using Lornevel.Story;

public class FindMathematicalFormulaMonitor : QuestMonitor
{
    public FindMathematicalFormulaMonitor() { }

    public override bool IsAssignable
    {
        get { return QuestMan.IsAssigned(QuestId.AA4_SaveBalthasar); }
    }

    public override ActorId[] Givers { get { return new[] { ActorId.Speurneus }; } }

    public override ActorId[] Targets
    {
        get
        {
            // Holding the formula sends the player back to Speurneus. Otherwise, while the color
            // key quest is unassigned, Monocle is a target, plus Oculientje until her formula
            // dialog is done. Once that quest is assigned, the list is empty.
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MathematicalFormula))
                return new[] { ActorId.Speurneus };

            if (!QuestMan.IsAssigned(QuestId.AA4_FindColorKeyMonocle))
            {
                var targets = new List<ActorId>() { ActorId.Monocle };
                DialogManager dm = GameController.Story.DialogMan;
                if (!dm.IsDialogFinished(DialogNames.AA4_OculientjeMathematicalFormula))
                    targets.Add(ActorId.Oculientje);
                return targets.ToArray();
            }

            return QuestMonitor.EmptyActorIdList;
        }
    }
}
