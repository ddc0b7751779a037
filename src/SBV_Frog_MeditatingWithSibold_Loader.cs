/// <summary>
/// Final frog stage: the frog is placed outside the kwat tower with no behaviour or dialog. It is
/// never ready, so SetNextStoryState does nothing.
/// </summary>
public class SBV_Frog_MeditatingWithSibold_Loader : StoryBehaviourLoader {

    protected override bool ActiveInStory {
        get {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return false;
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
        Actor.State.SpawnPoint = "ZenkikkerSpawnPoint";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState() {
    }
}
