/*
 * Alfons gives the dam quest, and its target follows whichever sub-quest is currently assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
 
public class BuildDamMonitor : QuestMonitor
{
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Alfons };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            // The checks run in order, so if both sub-quests are assigned, the gluestone one wins
            // and Alfons is the target.
            if (QuestMan.IsAssigned(QuestId.VA3_BakeGluestones)) return new[] { ActorId.Alfons };
            if (QuestMan.IsAssigned(QuestId.VA3_CollectBambooForDam)) return new[] { ActorId.Albert };
            return new[] { ActorId.Alfons };
        }
    }
}
