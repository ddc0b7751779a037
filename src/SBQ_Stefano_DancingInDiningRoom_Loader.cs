/*
 * Puts Stefano in the dining room on non-mobile platforms, with no behaviour or dialog and
 * oneliner group 1. On a mobile platform it clears his scene and behaviour instead. Readiness
 * always returns false and SetNextStoryState is empty, so this loader is where his chain ends.
 */
using Lornevel.Story;
using UnityEngine;
/// <summary>
/// Sets all properties that define that Stefano dances fashionably in the dining room. Only used on PC
/// </summary>
public class SBQ_Stefano_DancingInDiningRoom_Loader : StoryBehaviourLoader
{
    #region Behaviours
    /// <summary>
    /// Depends only on the platform; story progress plays no part.
    /// </summary>
    protected override bool ActiveInStory { get { return !Application.isMobilePlatform; } }
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            ActorStoryParameter psrActor = Actor.State;

            psrActor.CurrentScene = GlobalNames.QuestieDiningRoom;
            psrActor.SpawnPoint = "StefanoSpawn";

            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;
            // Only the non-mobile branch sets the oneliner group.
            psrActor.OnelinerGroup = 1;
        }
        else
        {
            // The mobile branch clears the scene and behaviour but leaves CurrentDialog and
            // SpawnPoint as they were.
            Actor.State.CurrentScene = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
    }

    #endregion
}
