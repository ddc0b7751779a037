/*
 * Points the aquamarine search at a different actor as the story advances. It is assignable after
 * ClearWaterOnsen completes and is given by Speurneus.
 */
using Lornevel.Story;

public class FindAquamarinesMonitor : QuestMonitor
{
    public FindAquamarinesMonitor() { }

    public override bool IsAssignable { get { return GameController.Story.QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen); } }

    public override ActorId[] Givers { get { return new[] { ActorId.Speurneus }; } }

    public override ActorId[] Targets
    {
        get
        {
            // The checks run in order and the first match wins. For example, until the second
            // trinket dialog with Polpo is finished, Polpo is the target whatever the later
            // progress. When nothing matches, the list is empty.
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_PolpoUseIconTrinketTwo))
                return new[] { ActorId.Polpo };
            if (QuestMan.IsAssigned(QuestId.AA3_GetArcticSuit) && GameController.Story.CurrentAct == 3)
                return new[] { ActorId.Antwan };
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_HydiraGivesKeyBotanicGarden))
                return new[] { ActorId.AquamarineSleigh };
            if (QuestMan.IsCompleted(QuestId.AA5_NewSongForHydira))
                return new[] { ActorId.Hydira };

            return QuestMonitor.EmptyActorIdList;
        }
    }
}
