/*
 * Parks Aras at the Planetapie door spawn in the corridor with no behaviour until FindSara is
 * assigned, then hands over to the crash site loader.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Aras_AtGatePlanetapie_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Aras_AtCrashSite_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA1_FindSara); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "ArasAtPlanetapieDoor";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
