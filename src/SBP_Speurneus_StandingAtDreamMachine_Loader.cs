/// <summary>
/// Keeps Speurneus at the dream lab spawn in Ndoto Koloni with no behaviour script until the
/// make-dream-machine quest is completed. It then reports ready for the loader that gives the
/// find-dream-sleepers quest.
/// </summary>
public class SBP_Speurneus_StandingAtDreamMachine_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return "SBP_Speurneus_GiveQuestFindDreamSleepers_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsCompleted (QuestId.PA1_MakeDreamMachine));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SpeurneusDreamlabSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }


}
