/*
 * Puts Jimmy at JimmyDreamMachineSpawn in PlanetapieNdotoKoloni with no behaviour.
 * IsReadyForNextBehaviour returns a fixed false, and no next loader name is given.
 */
using UnityEngine;

public class SBP_Jimmy_StartAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    public override bool IsReadyForNextBehaviour
    {
        // move to next storystateloader when acts change
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "JimmyDreamMachineSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
