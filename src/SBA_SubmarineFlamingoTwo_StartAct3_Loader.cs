/*
 * Shows the second submarine flamingo petrified at its Port Aquas spawn, running SBA_Petrified,
 * until AA3_FreePortAquas is completed, then hands off to the freed loader. A QuestCompleted
 * listener re-initialises the actor when that quest completes.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SubmarineFlamingoTwo_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas); } }

    protected override string NextStoryStateLoader { get { return typeof(SBA_SubmarineFlamingoTwo_Freed_Loader).Name; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SubmarineFlamingoPetrified2PortAquasSpawn";
        Actor.State.CurrentBehaviour = typeof(SBA_Petrified).Name;
        Actor.State.Prefab = "SubmarineFlamingoPetrified";
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    void OnQuestComplete(QuestMessageArgs args)
    {
        // Matches the quest tested in IsReadyForNextBehaviour, so re-initialising here comes once
        // the freed state can load.
        if (args.quest.Id == (int)QuestId.AA3_FreePortAquas) {
            Actor.ForceInitialize();
        }
    }
}
