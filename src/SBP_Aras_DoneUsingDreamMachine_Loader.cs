/*
 * Places Aras at the dream lab spawn in PlanetapieNdotoKoloni with no behaviour, and hands over to
 * the Act 2 loader once the current act is above 1.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_Aras_DoneUsingDreamMachine_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Aras_StartAct2_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ArasDreamLabSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
