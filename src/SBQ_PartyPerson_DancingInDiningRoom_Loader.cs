/*
 * Shared end loader for party guests. On non-mobile platforms, each actor goes to the dining room
 * at a spawn named after it, with no behaviour or dialog and one-liner group 1; on mobile, its
 * scene and behaviour are cleared.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PartyPerson_DancingInDiningRoom_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !Application.isMobilePlatform;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
            // Example: an actor named Kosmon spawns at KosmonSpawn.
            Actor.State.SpawnPoint = $"{Actor.Name}Spawn";
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.OnelinerGroup = 1;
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
