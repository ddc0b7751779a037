/*
 * End loader for the actor. On non-mobile platforms, it goes to the dining room at
 * PrinsesLiesjeSpawn with the BigCrown behaviour and one-liner group 1; on mobile, its scene and
 * behaviour are cleared. It never reports ready.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_DancingInDiningRoom_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !Application.isMobilePlatform;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
            Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";
            // BigCrown enables one-liners only once QA1_FixRacket is completed.
            Actor.State.CurrentBehaviour = "SBQ_PrinsesLiesje_BigCrown";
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
