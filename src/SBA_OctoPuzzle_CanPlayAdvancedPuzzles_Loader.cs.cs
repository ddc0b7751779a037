/*
 * Places the octopuzzle in the abyss and gives it the advanced-puzzle behaviour once the second
 * octopuzzle quest is completed. IsReadyForNextBehaviour returns false, so the loader never hands
 * over. Until that quest is done, Awake listens for quest completions and asks the actor to re-run
 * its loader when that quest completes.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;


public class SBA_OctoPuzzle_CanPlayAdvancedPuzzles_Loader : StoryBehaviourLoader {

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory { get { return QuestMan.IsCompleted(QuestId.AA2_SolveOctopuzzleTwo); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "OctoPuzzleSpawn";
        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBA_OctoPuzzle_CanPlayAdvancedPuzzles";
            return;
        }
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        // When already active there is nothing left to wait for, so no listener is added;
        // OnDestroy removes the handler in either case.
        if (!ActiveInStory)
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA2_SolveOctopuzzleTwo)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
