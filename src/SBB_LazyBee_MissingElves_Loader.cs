/*
 * Because ActiveInStory always returns false, this stage only places LazyBee idle at LazyBeeSpawn
 * in the lazy-beehive scene with no dialog. It hands over to the SearchMessage loader once the act
 * passes 4.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_LazyBee_MissingElves_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return false; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState()
    {
        // This branch is empty, and the condition is never true here.
        if(ActiveInStory)
        {
        }
        else
        { 
            Actor.State.CurrentScene = GlobalNames.BoomenieLazyBeehiveSceneName;
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.SpawnPoint = "LazyBeeSpawn";
            Actor.State.CurrentBehaviour = "SBB_LazyBee_Idle";
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_LazyBee_SearchMessage_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
