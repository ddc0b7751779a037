/*
 * Keeps the lava village dam's visuals in step with quest progress. On init it draws the dam once
 * and marks itself loaded. It then redraws whenever a quest in RelevantQuests is updated or
 * completed. Each redraw reads how many conditions are completed on the rocks, bamboo and build
 * quests and passes those counts to the dam component.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_LavaVillageDam : StoryBehaviour, ISceneLoadable
{
    /// <summary>
    /// Quest ids checked against args.quest.Id; an update to any other quest is ignored.
    /// </summary>
    static readonly int[] RelevantQuests = new int[]
    {
        197,
        198,
        193
    };

    LavaVillageDamBehaviour dam;

    public bool IsLoadableLoaded { get; private set; }
    public bool UnregisterWhenFinished { get { return true; } }

    void Awake()
    {
        // The dam component must be on the same GameObject; SetVisual relies on it.
        dam = GetComponent<LavaVillageDamBehaviour>();
    }

    void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        // Both messages go to the same handler, so a final completion redraws just like an
        // intermediate update.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    protected override void DoInit()
    {
        SetVisual();
        // This is set only after the first SetVisual, so the loadable reports loaded once the dam
        // has been drawn.
        IsLoadableLoaded = true;
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        if (RelevantQuests.Contains(args.quest.Id)) SetVisual();
    }

    /// <summary>
    /// Each count is passed through as is; for example, two completed conditions on
    /// VA3_CollectRocksForDam gives SetStones(2).
    /// </summary>
    void SetVisual()
    {
        QuestManager qMan = GameController.Story.QuestMan;
        dam.SetStones(qMan.NrCompletedConditions(QuestId.VA3_CollectRocksForDam));
        dam.SetVlamboe(qMan.NrCompletedConditions(QuestId.VA3_CollectBambooForDam));
        dam.SetGluestones(qMan.NrCompletedConditions(QuestId.VA3_BuildDam));
    }
}
