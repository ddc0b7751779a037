/*
 * Assignable when the game controller's current act flag is Act4, and given by Hydira.
 */
using Lornevel;
using Lornevel.Story;

public class FreePortAquasMonitor : QuestMonitor
{
    public FreePortAquasMonitor() { }

    public override bool IsAssignable
    {
        get { return MonoSingleton<GameController>.Instance.CurrentActFlag == Acts.Act4; }
    }

    public override ActorId[] Givers { get { return new[] { ActorId.Hydira }; } }

    public override ActorId[] Targets
    {
        get
        {
            // Najade is targeted only between completing the sample analysis and being assigned
            // the recipe quest. Outside that window there is no target.
            if (QuestMan.IsCompleted(QuestId.AA3_AnalyseSamplePortAquas) && !QuestMan.IsAssigned(QuestId.AA3_FindRecipeHorriblePotion))
                return new[] { ActorId.Najade };

            return QuestMonitor.EmptyActorIdList;
        }
    }
}
