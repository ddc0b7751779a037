/*
 * At the start of act 4, clears Alien Rudy's scene, spawn point and behaviour, and readies the
 * frozen loader once PA3_TraceTimeMachine is completed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_StartAct4_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader {
        get { return "SBP_AlienRudy_Frozen_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return QuestMan.IsCompleted(QuestId.PA3_TraceTimeMachine); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    //DYNAMIC LOADING

    void Awake()
    {
        // Subscribing here and unsubscribing in OnDestroy ties the QuestCompleted handler to this
        // component's lifetime.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args) {
        if (args.quest.Id == (int)QuestId.PA3_TraceTimeMachine) {
            Actor.ForceInitialize();
        }
    }
}
