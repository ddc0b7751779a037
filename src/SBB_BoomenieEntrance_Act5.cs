/*
 * Final-act setup of the Boomenie entrance: it clears the blockers and shows the clean waterfall.
 * After story state loads, it enables raisin spawning and offers the empty honey pot in one save.
 * Unlike the earlier acts, it hands off to nothing.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SBB_BoomenieEntrance_Act5 : SBB_BoomenieEntranceBehaviour {
    private IEnumerator Start()
    {
        InitializeBoomenieEntrance();
        SetBeehiveCollider(false);
        SetFlowerCollider(false);
        SetCleanWaterfall();

        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        Lornevel.Story.StateSaveRequest ssr = new Lornevel.Story.StateSaveRequest();
        GameController.Story.Storage.ActivateItemSpawning(Lornevel.Story.ActorId.Raisin, ssr);
        TrySetForSale(Lornevel.Story.InstanceIds.EmptyHoneyPot, ssr);
        ssr.Execute();
    }
}
