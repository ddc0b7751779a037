/*
 * On non-mobile platforms, places the actor with the Monocle prefab at MonocleSpawn in the dining
 * room, using the dancing behaviour and one-liner group 1. On mobile, it clears the scene and
 * behaviour. It never reports ready.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_Monocle_DancingInDiningRoom_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !Application.isMobilePlatform;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
            Actor.State.SpawnPoint = "MonocleSpawn";
            Actor.State.Prefab = "Monocle";
            Actor.State.CurrentBehaviour = "SBQ_Monocle_DancingInDiningRoom";
            Actor.State.OnelinerGroup = 1;
            Actor.State.CurrentDialog = string.Empty;
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        // nothing to do here, you've reached the end
    }
}
