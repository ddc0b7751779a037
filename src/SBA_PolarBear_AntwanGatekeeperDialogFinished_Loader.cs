/*
 * Keeps the polar bear working at the ice-cream embankment with no behaviour after the gatekeeper
 * dialog. It hands over to the act-five loader once the current act reaches five.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_PolarBear_AntwanGatekeeperDialogFinished_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_PolarBear_StartAct5_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentWorkingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
