/*
 * Hides Speurneus in the Etcetera scene, with no spawn point or behaviour, until AA3_FreePortAquas
 * is completed, then hands off to the drink loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas); } }

    protected override string NextStoryStateLoader { get { return typeof(SBA_Speurneus_NeedsADrink_Loader).Name; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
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
        // Filters on the same quest that IsReadyForNextBehaviour tests, so the actor
        // re-initialises as soon as that test can pass; other completions are ignored.
        if (args.quest.Id == (int)QuestId.AA3_FreePortAquas) {
            Actor.ForceInitialize();
        }
    }
}
