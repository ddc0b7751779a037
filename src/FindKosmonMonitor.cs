/*
 * Monitors the search for Kosmon. It is assignable while FindKeySpybond is assigned, is given by
 * Aras, and plays a oneliner when the Kosmon mask is collected. StartMonitor subscribes to
 * item-collected messages, and OnDestroy unsubscribes.
 */
using Lornevel;
using Lornevel.Story;

public class FindKosmonMonitor : QuestMonitor
{
    public FindKosmonMonitor() { }

    public override bool IsAssignable
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.AA2_FindKeySpybond); }
    }

    public override ActorId[] Givers { get { return new[] { ActorId.Aras }; } }

    public override ActorId[] Targets
    {
        get
        {
            DialogManager dm = GameController.Story.DialogMan;
            // Before the igloo quest is completed there is no target. After that, Aras is the
            // target while the mask is carried. Otherwise Gaston is the target until the mask
            // dialog with Aras is finished, and then there is none.
            if (QuestMan.IsCompleted(QuestId.AA3_BuildIglooForSnowMonkeys))
            {
                if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KosmonMask))
                    return new[] { ActorId.Aras };

                if (!dm.IsDialogFinished(DialogNames.AA3_ArasUseIconKosmonMask))
                    return new[] { ActorId.GorillaGaston };
            }

            return QuestMonitor.EmptyActorIdList;
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    public void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.KosmonMask)
            PlayerOneliners.SpeakOneliner("KosmonMaskToAras", 1f, true);
    }
}
