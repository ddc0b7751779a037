/*
 * First Spybond state: places the actor in the Kosmon office scene and hands off to
 * TalksFirestarter once the backpack holds the DesignFirestarter item, a check on inventory rather
 * than on quests or dialogs.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Moves on once the DesignFirestarter item is in the backpack.
/// </summary>
public class SBP_Spybond_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignFirestarter); } }
    protected override string NextStoryStateLoader { get { return "SBP_Spybond_TalksFirestarter_Loader"; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SpybondNavigatiaTalksFirestarterSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
