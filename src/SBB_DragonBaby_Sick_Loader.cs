/// <summary>
/// Always places the baby dragon at DragonBabySpawn in the Kosmon office with SBB_DragonBaby_Sick
/// and no dialog. It is never ready, and SetNextStoryState does nothing.
/// </summary>
public class SBB_DragonBaby_Sick_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory { 
        get { return true; } //actual logic is done in the behaviour
    }

    public override bool IsReadyForNextBehaviour { 
        get { return false; }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBB_DragonBaby_Sick";
    }

    public override void SetNextStoryState () {
    }
}
