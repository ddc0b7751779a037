/*
 * Keeps the castle scene in step with story progress. DoInit finds the sibling AballonCastle,
 * shows the castle once the act is past 3, and shows as many knights as the VA4_ReinforceCastle
 * quest has completed conditions. While enabled, it rechecks the act when the VernieAct3 cutscene
 * ends, and rechecks the knights whenever that quest updates or completes. All handlers go through
 * castleBehaviour, which only DoInit assigns.
 */
using Lornevel;
using Lornevel.Story;

public class AballonCastleBehaviour : StoryBehaviour
{
    private AballonCastle castleBehaviour;

    protected override void DoInit()
    {
        castleBehaviour = GetComponent<AballonCastle>();
        CheckAct();
        CheckKnightVisibility();
    }

    private void OnEnable()
    {
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnCutsceneEnded(string arg)
    {
        // Other cutscene names are ignored, so the act is rechecked only after this one.
        if (arg == GlobalNames.VernieAct3CutsceneName)
        {
            CheckAct();
        }
    }

    private void CheckAct()
    {
        // Act 3 hides the castle; act 4 and later show it.
        castleBehaviour.SetCastleVisible(GameController.Story.CurrentAct > 3);
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) QuestId.VA4_ReinforceCastle)
        {
            CheckKnightVisibility();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) QuestId.VA4_ReinforceCastle)
        {
            // Completion is handled once; the update listener stays subscribed until OnDisable.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            CheckKnightVisibility();
        }
    }

    private void CheckKnightVisibility()
    {
        Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA4_ReinforceCastle);
        // Two completed conditions show knights 0 and 1.
        castleBehaviour.UpdateKnightVisual(quest.NbCompletedConditions);
    }
}
