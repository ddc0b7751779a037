/// <summary>
/// Keeps Speurneus at the dream lab spawn, running the waiting-for-candidates behaviour until the
/// find-dream-sleepers quest is completed and no behaviour afterwards. The loader is ready for the
/// act 2 loader once the story reaches act 2 or later.
/// </summary>
public class SBP_Speurneus_WaitingForCandidates_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Speurneus_StartAct2_Loader");
        }
    }

    protected override bool ActiveInStory {
        get {
            return (!StoryBehaviourLoader.QuestMan.IsCompleted (QuestId.PA1_FindDreamSleepers));
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (GameController.Story.CurrentAct > 1);
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SpeurneusDreamlabSpawn";

        if (ActiveInStory) {
            
            Actor.State.CurrentBehaviour = "SBP_Speurneus_WaitingForCandidates";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
