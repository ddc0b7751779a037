/*
 * Keeps Esmeralda at her spawn in PlanetapieJangwa with no behaviour throughout act 4, handing
 * over to the act 5 loader once the current act exceeds 4.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Esmeralda_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_Esmeralda_StartAct5_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "EsmeraldaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
