/*
 * Final stop for this actor: it stands at KwoetSpawn in the dining room with no behaviour or
 * dialog, and IsReadyForNextBehaviour is hard-wired to false.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_Kwoet_Party_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
        Actor.State.SpawnPoint = "KwoetSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        // nothing to do here, you've reached the end
    }
}
