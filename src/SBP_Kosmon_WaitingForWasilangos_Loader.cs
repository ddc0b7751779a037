/*
 * While the Wasilango quest is open, Kosmon at the dream-lab spawn receives Wasilangos as quest
 * items, with click, feedback and completion dialogs. Completing the quest gives the origin
 * battery and assigns the dreamline quest. A quest-completed listener forces a full re-evaluation
 * for that quest. The loader hands over to the Elov-family loader once the fire starter is
 * constructed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_WaitingForWasilangos_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA5_ConstructFireStarter);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Kosmon_TellsElovFamily_Loader";
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.PA5_GetWasilangos);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "KosmonDreamLabSpawn";
        if(ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
            parameters.UseIconItem = ActorId.Wasilango;
            parameters.QuestItem = QuestId.PA5_GetWasilangos;

            parameters.OnClickDialog = DialogNames.PA5_KosmonOnCllickWasilangos;
            parameters.FeedbackDialog = DialogNames.PA5_KosmonFeedbackWasilangos;
            parameters.OnQuestCompleteDialog = DialogNames.PA5_KosmonUseIconWasilangos;

            parameters.ActionsOnQuestCompleted.AddItemToGive(ActorId.OriginBattery);
            parameters.ActionsOnQuestCompleted.AddQuestToAssign(QuestId.PA5_StartDreamline);
        }
        else
        {
            // After the Wasilango quest completes, Kosmon keeps the same scene and spawn with no
            // behaviour until the construction quest completes.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // The quest id arrives as an int, so the enum is cast for the comparison.
        if(args.quest.Id == (int)QuestId.PA5_GetWasilangos)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
        }
    }
}
