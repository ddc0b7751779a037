/*
 * Places Aras at the dream machine spawn with SBP_Aras_ReadyToMakeDreamMachine attached, and hands
 * over to the using-dream-machine loader once MakeDreamMachine is completed.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_Aras_ReadyToMakeDreamMachine_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Aras_UsingDreamMachine_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.PA1_MakeDreamMachine); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ArasDreamMachineSpawn";
        Actor.State.CurrentBehaviour = "SBP_Aras_ReadyToMakeDreamMachine";
    }
}
