/*
 * Targets Aras until the color key is in the backpack, then Monocle, and discards the color key
 * puzzle when the quest completes.
 */
using Lornevel.Story;

public class FindColorKeyMonocleMonitor : QuestMonitor
{
    public FindColorKeyMonocleMonitor() { }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get { return new[] { ActorId.ColorKeyPuzzle }; }
    }

    public override ActorId[] Targets
    {
        get
        {
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ColorKey))
                return new[] { ActorId.Monocle };

            return new[] { ActorId.Aras };
        }
    }
}
