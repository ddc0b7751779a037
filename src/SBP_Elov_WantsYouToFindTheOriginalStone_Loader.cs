/*
 * Elov stands with Massis in PlanetapieJismondi and hands out PA4_FindStoneOriginalFire together
 * with the JismondiMap. Once that quest is completed, the turn-stone-to-fire loader follows, and
 * the QuestCompleted listener calls ForceInitialize when it does.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Elov_WantsYouToFindTheOriginalStone_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_Elov_WantsYouToTurnStoneToFire_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA4_FindStoneOriginalFire);

    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.PA4_FindStoneOriginalFire);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ElovWithMassisSpawn";

        var pams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Highlighted only while the quest is still unassigned.
        pams.HighlightOnStart = ActiveInStory;
        pams.DisableHighlightOnDialog = true;
        pams.OnClickDialog = DialogNames.PA4_ElovGivesQuestFindStoneOriginalFire;
        // The dialog can still be clicked after assignment, but the quest and map are only queued
        // while unassigned, so replaying the dialog gives no second map.
        if (ActiveInStory)
            pams.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_FindStoneOriginalFire)
                                .AddItemToGive(ActorId.JismondiMap);
        pams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_FindStoneOriginalFire)
            Actor.ForceInitialize();
    }
}
