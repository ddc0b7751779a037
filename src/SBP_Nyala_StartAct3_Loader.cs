/*
 * Places Nyala at its Ndoto Koloni spawn point with no behaviour for the rest of act 3; the
 * readiness check stays false until the current act number is above 3.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for starting Nyala scene in act 3.
/// </summary>
public class SBP_Nyala_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 3;

    protected override string NextStoryStateLoader => "SBP_Nyala_StartAct4_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "NyalaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

}
