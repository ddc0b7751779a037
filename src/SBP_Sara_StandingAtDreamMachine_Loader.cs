/// <summary>
/// Puts Sara at the dream lab spawn in Ndoto Koloni with no behaviour script, and reports ready for
/// the next loader once the find-dream-sleepers quest is completed.
/// </summary>
public class SBP_Sara_StandingAtDreamMachine_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Sara_RemindsDreamForLycia_Loader");
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsCompleted (QuestId.PA1_FindDreamSleepers));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SaraDreamlabSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
