/*
 * Final state for the third flamingo: it idles at a plaza spawn in Port Aquas with no behaviour,
 * and it has no next loader and readiness is false.
 */
using Lornevel.Story;

public class SBA_SubmarineFlamingoThree_OffStage_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SubmarineFlamingo3PlazaIdle3Spawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
