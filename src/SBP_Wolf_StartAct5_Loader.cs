/*
 * Places the wolf at the shrine spawn in Jangwa with no behaviour. Once quest PA3_AcceleratePlanet
 * is completed, it points to the kickstarted-planet loader.
 */
using Lornevel.Story;

public class SBP_Wolf_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA3_AcceleratePlanet);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBP_Wolf_KickstartedPlanet_Loader).ToString();
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "WolfShrineSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
