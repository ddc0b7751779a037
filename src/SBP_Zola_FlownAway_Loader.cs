/*
 * Removes Zola from the scenes after she has flown away by clearing her scene, spawn point and
 * behaviour. The loader is ready for the stop-time-freeze loader once the find-Sara quest is
 * complete, and completing that quest forces the actor to reinitialize.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_FlownAway_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Zola_GiveQuestStopTimeFreeze_Loader");
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsCompleted (QuestId.PA1_FindSara));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake ()
    {
        Messenger.AddListener<QuestMessageArgs> (Messages.QuestCompleted, OnQuestComplete);
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener<QuestMessageArgs> (Messages.QuestCompleted, OnQuestComplete);
    }

    void OnQuestComplete (QuestMessageArgs args)
    {
        // Quest ids arrive as ints, so the enum is cast for the comparison; other quests are
        // ignored.
        if (args.quest.Id == (int)QuestId.PA1_FindSara)
        {
            Actor.ForceInitialize ();
        }
    }
}
