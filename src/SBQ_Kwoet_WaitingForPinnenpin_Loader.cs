/*
 * Kwoet waits for pins to be delivered, active until the delivery quest is completed. It selects
 * the SBQ_Kwoet_WaitingForPinnenpin behaviour so completion also hands out the valve. Readiness
 * depends on QA1_FixRacket being completed, not on this quest, after which SBQ_Kwoet_Party_Loader
 * follows.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Kwoet_WaitingForPinnenpin_Loader : StoryBehaviourLoader
{
    private static readonly QuestId MyQuest = QuestId.QA4_DeliverPinnenpins;

    protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(MyQuest); } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "Kwoet";

        // After delivery Kwoet keeps his scene and spawn but has no behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        QuestItemsReceiverParameters p = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        p.OnClickDialog = DialogNames.QA4_KwoetGeeftMissiePinnenpin;
        p.FeedbackDialog = DialogNames.QA4_KwoetUseIconPinnenpin;
        p.OnQuestCompleteDialog = DialogNames.QA4_KwoetAllePinnePinnen;
        p.QuestItem = MyQuest;
        p.UseIconItem = ActorId.PinnenPin;

        Actor.State.CurrentBehaviour = "SBQ_Kwoet_WaitingForPinnenpin";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kwoet_Party_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
