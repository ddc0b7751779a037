/*
 * Assigns the monitored quest when the metal trunk is collected, then waits for the GUI to open
 * and close before the player speaks a one-liner. At start it also assigns the quest if the trunk
 * is already in the backpack, the dangerous ship quest is not completed and this quest is not yet
 * assigned. The target is the trunk's inside while the dangerous ship quest is active, and its
 * outside otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class OpenTrunkMonitor : QuestMonitor
{
    public OpenTrunkMonitor()
    {

    }

    /// <summary>
    /// Casts the monitored quest's numeric id to QuestId so it can be passed to QuestMan.
    /// </summary>
    private QuestId ID
    {
        get
        {
            return (QuestId)(MonitoredQuest.Id);
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[]
			{
				QuestMan.IsActive(QuestId.AA1_SecureDangerousShip) ? (ActorId.MetalTrunkInside) : (ActorId.MetalTrunkOutside)
			};
        }
    }

    // Composition
    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);

        // Was the quest started already in a previous game
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MetalTrunk) &&
            !QuestMan.IsCompleted(QuestId.AA1_SecureDangerousShip) && 
            !QuestMan.IsAssigned(ID))
        {
            // No message supplies a save request at start, so a fresh one is made and executed
            // here.
            StateSaveRequest ssr = new StateSaveRequest();
            AssignQuest(ssr);
            ssr.Execute();
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    // ----- Messages -----
    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.MetalTrunk)
        {
            // The coroutine only waits, so the assignment on the next line still happens within
            // this same call.
            StartCoroutine(DoWaitToSpeakOneliner());
            AssignQuest(args.ssr);
        }
    }

    private IEnumerator DoWaitToSpeakOneliner()
    {
        // Wait for trigger to open
        while (!UIController.Instance.GUIIsShowing)
        {
            yield return null;
        }
        // Let the dialog finish
        while (UIController.Instance.GUIIsShowing)
        {
            yield return null;
        }
        // Reached only after the GUI has both appeared and closed again. If it never appears, the
        // one-liner is never spoken.
        PlayerOneliners.SpeakOneliner("OpenTrunk");
    }

    private void AssignQuest(StateSaveRequest ssr)
    {
        QuestMan.AssignQuest(ID, ssr, null);
    }
}
