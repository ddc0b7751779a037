/// <summary>
/// Stands Speurneus by the Planetapie door in the corridor with no behaviour script, ready for the
/// crash-site loader as soon as the find-Sara quest is assigned.
/// </summary>
public class SBP_Speurneus_AtGatePlanetapie_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return "SBP_Speurneus_AtCrashSite_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_FindSara));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "SpeurneusAtPlanetapieDoor";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
