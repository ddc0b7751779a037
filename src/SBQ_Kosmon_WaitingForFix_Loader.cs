/*
 * Places the actor at KosmonSpawn in the engine room with no click dialog and no highlight. It
 * waits until the story is past act 5 before pointing the actor at the party loader.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_Kosmon_WaitingForFix_Loader : StoryBehaviourLoader
{

    protected override bool ActiveInStory => true;

    /// <summary>
    /// The comparison is strict: act 5 still waits, while act 6 and later are ready.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EngineRoomSceneName;
        Actor.State.SpawnPoint = "KosmonSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = string.Empty;
        behaviourParams.HighlightOnStart = false;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
