/*
 * Places Lycia at LyciaSpawn in PlanetapieNdotoKoloni with no behaviour. When CurrentAct goes
 * above 2, it hands over to SBP_Lycia_StartAct3_Loader, whose class name the string must match.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_EndAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lycia_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
