/*
 * Directs the music box search and discards the spybond key when the quest completes.
 */
using System.Collections.Generic;
using Lornevel.Story;

public class FindMusicBoxMonitor : QuestMonitor
{
    public FindMusicBoxMonitor() { }

    public override ActorId[] Targets
    {
        get
        {
            // While FindKosmon is assigned, only the spybond safe is targeted. Otherwise
            // Oculientje and Aras are each listed until their music box dialog is finished, which
            // gives an empty array once both are done.
            if (QuestMan.IsAssigned(QuestId.AA2_FindKosmon))
                return new[] { ActorId.SafeSpybond };

            var targets = new List<ActorId>();
            DialogManager dm = GameController.Story.DialogMan;
            if (!dm.IsDialogFinished(DialogNames.AA1_OculientjeMusicBox))
                targets.Add(ActorId.Oculientje);
            if (!dm.IsDialogFinished(DialogNames.AA1_ArasMusicBox))
                targets.Add(ActorId.Aras);
            return targets.ToArray();
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted { get { return new[] { ActorId.KeySpybond }; } }
}
