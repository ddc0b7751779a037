/*
 * Puts this actor at a fixed spawn in one scene with no behaviour; readiness is constant false and
 * no next loader is named.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_HorseVictoria_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "HorseVictoriaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
