/*
 * End state for the actor. On non-mobile platforms it stands at MadameQSpawn in the dining room
 * with no behaviour or dialog, while on mobile its scene and spawn are emptied. It never reports
 * ready for a next behaviour.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_MadameQ_DancingInDiningRoom_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !Application.isMobilePlatform;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
            Actor.State.SpawnPoint = "MadameQSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        // nothing to do here, you've reached the end
    }
}
