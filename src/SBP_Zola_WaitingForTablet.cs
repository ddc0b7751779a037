/*
 * When Zola receives the tablet, runs the base item actions, then makes the dream machine
 * blueprint collectible, reinitializes it and adds its state to the item's save request.
 */
using UnityEngine;
using Lornevel.Story;

public class SBP_Zola_WaitingForTablet : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions (StateSaveRequest ssr, ItemPickedParams ipp)
    {
        base.AfterItemPickedActions (ssr, ipp);

        var dreamMachineBlueprint = GameController.Story.ActorMan.GetActorByStateId (InstanceIds.BlueprintDreamMachine);
        dreamMachineBlueprint.State.CurrentBehaviour = "CollectibleItem";
        dreamMachineBlueprint.ForceInitialize ();

        ipp.ssr.Add (dreamMachineBlueprint.State, false);
    }
}
