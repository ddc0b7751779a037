/*
 * Places Yuki in the swamp as a quest item receiver for quest VA1_FindVitamins. Clicking gives the
 * vitamin mission dialog, and handing over Vitamines plays the completion dialog. ActiveInStory
 * holds while that quest is assigned, but SetActiveStoryState does not check it itself. Once the
 * quest is completed, the actor moves to SBV_Yuki_IsStillSick_Loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Yuki_WaitForVitamins_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_FindVitamins);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_FindVitamins);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointYuki";
        QuestItemsReceiverParameters p = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        p.QuestItem = QuestId.VA1_FindVitamins;
        p.OnQuestCompleteDialog = DialogNames.VA1_YukiUseIconVitaminen;
        p.UseIconItem = ActorId.Vitamines;
        p.OnClickDialog = DialogNames.VA1_YukiGeeftMissieVitaminen;
        p.FeedbackDialog = DialogNames.VA1_YukiFeedbackVitaminen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Yuki_IsStillSick_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
