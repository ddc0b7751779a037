/*
 * Reports completion of the cocktail quest from the quest manager and names HapHamster as its
 * single target; nothing else is overridden.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class CocktailForKettleMonitor : QuestMonitor
{
    public CocktailForKettleMonitor()
    {
    }

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_CocktailForKettle);
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.HapHamster };
        }
    }
}
