/*
 * Keeps the fire on the item-receiving behaviour until the Keep Fire Burning quest completes, and
 * after that sets the behaviour to empty in the same scene and spawn point; it never reports
 * ready, so no next loader is named.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_OriginalFire_ReceiveKeepFireBurningItems_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.PA3_KeepFireBurning);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaOrigin;
        Actor.State.SpawnPoint = "OriginalFireSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBP_OriginalFire_ReceiveKeepFireBurningItems) : string.Empty;
    }
}
