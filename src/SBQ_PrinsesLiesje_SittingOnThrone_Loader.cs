/*
 * Seats the actor on the throne by selecting PrinsesLiesjeThroneSpawn and the SittingOnThrone
 * behaviour, which looks up that spawn name. Once quest QA1_FixRacket is completed, it hands over
 * to the dining-room dancing loader.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_SittingOnThrone_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeThroneSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBQ_PrinsesLiesje_SittingOnThrone";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
