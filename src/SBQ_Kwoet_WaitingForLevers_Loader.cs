/*
 * Kwoet waits for levers for the compass quest: QuestItemsReceiverParameters bind the quest, the
 * Lever use item and three dialogs for clicking, handing over and completing. It is ready once the
 * quest is completed, then moves on to SBQ_Kwoet_Pinnenpin_Loader.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Kwoet_WaitingForLevers_Loader : StoryBehaviourLoader
{
    private static readonly QuestId MyQuest = QuestId.QA4_FixCompass;

    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(MyQuest); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "Kwoet";

        QuestItemsReceiverParameters p = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();

        // Same click dialog that assigned the quest in SBQ_Kwoet_MissionLevers_Loader.
        p.OnClickDialog = DialogNames.QA4_KwoetGeeftMissieHendels;
        p.FeedbackDialog = DialogNames.QA4_KwoetUseIconHendels;
        p.OnQuestCompleteDialog = DialogNames.QA4_KwoetAlleHendels;
        p.QuestItem = MyQuest;
        p.UseIconItem = ActorId.Lever;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kwoet_Pinnenpin_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
