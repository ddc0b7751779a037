/*
 * Assignable only in act 5 once PA3_AcceleratePlanet is completed. Spybond gives the quest and
 * Freya is the target.
 */
using Lornevel.Story;

public class SayGoodbyeMonitor : QuestMonitor {

    public override bool IsAssignable => GameController.Story.CurrentAct == 5 && QuestMan.IsCompleted(QuestId.PA3_AcceleratePlanet);

    public override ActorId[] Givers => new[] { ActorId.Spybond };

    public override ActorId[] Targets => new[] { ActorId.Freya };
}
