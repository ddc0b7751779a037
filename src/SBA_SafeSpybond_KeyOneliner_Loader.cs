/*
 * Places the safe in Kosmon's office with the one-liner behaviour until the spybond key is in the
 * backpack, then hands over to the opening-safe loader.
 */
using Lornevel.Story;

public class SBA_SafeSpybond_KeyOneliner_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KeySpybond); }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_SafeSpybond_OpeningSafe_Loader).Name; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SafeSpybondSpawn";
        Actor.State.CurrentBehaviour = typeof(SBA_SafeSpybond_KeyOneliner).Name;
    }
}
