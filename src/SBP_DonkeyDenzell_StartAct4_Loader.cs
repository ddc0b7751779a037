/*
 * Keeps DonkeyDenzell in PlanetapieJangwa with empty spawn point and behaviour for all of act 4,
 * handing over to the act 5 loader once the current act exceeds 4.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_DonkeyDenzell_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_DonkeyDenzell_StartAct5_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
      Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
      Actor.State.SpawnPoint = string.Empty;
      Actor.State.CurrentBehaviour = string.Empty;
    }
}
