/*
 * Last Zarek step: puts Zarek in the dining room at ZarekSpawn with the white-cane behaviour. On
 * mobile platforms ActiveInStory is false, so the scene and behaviour are cleared instead. It
 * never reports ready and has no next step.
 */
using UnityEngine;

public class SBQ_Zarek_DancingInDiningRoom_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !Application.isMobilePlatform;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
            Actor.State.SpawnPoint = "ZarekSpawn";
            Actor.State.CurrentBehaviour = nameof(SBQ_Zarek_HasWhiteCane);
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
    }
}
