/// <summary>
/// Places Naftoflex in the rocket interior running the fuel-making behaviour until VA5_MakeFuel is
/// completed. After that it stays idle there. It is never ready, so there is no next loader.
/// </summary>
public class SBV_Naftoflex_MakingFuel_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA5_MakeFuel);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        Actor.State.SpawnPoint = "NaftoflexSpawn";

        if (!ActiveInStory) {
            Actor.State.CurrentBehaviour = string.Empty;
        }
        else {
            Actor.State.CurrentBehaviour = "SBV_Naftoflex_MakingFuel";
        }
    }

    #endregion
}
