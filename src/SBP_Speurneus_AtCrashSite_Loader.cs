/// <summary>
/// Puts Speurneus at his Jangwa spawn with no behaviour script, and sets his one-liner group to 1
/// once the find-Sara quest is complete. The loader is ready for the dream-machine loader when the
/// make-dream-machine quest is assigned.
/// </summary>
public class SBP_Speurneus_AtCrashSite_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Speurneus_StandingAtDreamMachine_Loader");
        }
    }

    protected override bool ActiveInStory {
        get {
            return (StoryBehaviourLoader.QuestMan.IsCompleted (QuestId.PA1_FindSara));
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_MakeDreamMachine));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SpeurneusSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        if (ActiveInStory)
        {
            Actor.State.OnelinerGroup = 1;
        }
    }
}
