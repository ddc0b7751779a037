/*
 * Loader that places the wolf at the entrance spawn in Jismondi with no behaviour. It reports
 * ready once quest PA5_SayGoodbye is assigned, and then names the say-goodbye loader as next.
 */
using Lornevel.Story;

public class SBP_Wolf_KickstartedPlanet_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA5_SayGoodbye);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBP_Wolf_SayGoodbye_Loader).ToString();
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "WolfEtranceOriginSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
