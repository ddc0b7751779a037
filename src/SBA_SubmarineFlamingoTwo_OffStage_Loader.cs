/*
 * Final state for the second flamingo: it idles at a plaza spawn in Port Aquas with no behaviour,
 * and it has no next loader and readiness is false.
 */
using Lornevel.Story;

public class SBA_SubmarineFlamingoTwo_OffStage_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SubmarineFlamingo1PlazaIdle2Spawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
