/*
 * Keeps the mole hole in the lava village; once VA2_SearchMelvin is completed it runs the replay
 * behaviour, and before that its behaviour is empty. IsReadyForNextBehaviour always returns false,
 * so this loader never reports readiness.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MoleHole_PlayMinigame_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    protected override bool ActiveInStory
    {
        get { return QuestMan.IsCompleted(QuestId.VA2_SearchMelvin); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "MoleHoleSpawn";
        
        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBV_MoleHole_PlayMinigame";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    private void Awake()
    {
        // If the loader is inactive on Awake, it listens for quest completions and forces a loader
        // check when VA2_HelpMelvin completes; OnDestroy unsubscribes unconditionally.
        if (!ActiveInStory)
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.VA2_HelpMelvin)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
