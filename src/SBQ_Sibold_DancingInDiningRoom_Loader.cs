using Lornevel.Story;
using UnityEngine;
/// <summary>
/// Sets all properties that define that Sibold dances fashionably in the dining room. Only used on PC
/// </summary>
public class SBQ_Sibold_DancingInDiningRoom_Loader : StoryBehaviourLoader
{
    #region Behaviours
    /// <summary>
    /// This step is active only off mobile platforms. On mobile Sibold is not placed in the dining
    /// room at all.
    /// </summary>
    protected override bool ActiveInStory { get { return !Application.isMobilePlatform; } }
    /// <summary>
    /// This is never ready, so it is the final step of Sibold's chain, and SetNextStoryState is
    /// left empty.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            ActorStoryParameter psrActor = Actor.State;

            psrActor.CurrentScene = GlobalNames.QuestieDiningRoom;
            psrActor.SpawnPoint = "SiboldSpawn";

            // Clearing behaviour and dialog leaves him standing in the room with nothing to start
            // on click.
            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;
        }
        else
        {
            // An empty scene keeps him out of every scene on mobile.
            Actor.State.CurrentScene = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
    }
    #endregion
}
