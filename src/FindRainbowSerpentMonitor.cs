/*
 * Makes the quest assignable after PA2_DismantleTimeThermosOne completes, with Salvator as the
 * sole giver.
 */
using Lornevel.Story;

public class FindRainbowSerpentMonitor : QuestMonitor {
    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);

    public override ActorId[] Givers => new[] { ActorId.Salvator };
}
