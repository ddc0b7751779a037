/*
 * Sets up the Boomenie entrance for act 3, or swaps itself for the act 4 component once the story
 * has moved past act 3. After story state loads, it stocks the shop, enables raisin item spawning
 * and saves everything through one StateSaveRequest.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_BoomenieEntrance_Act3 : SBB_BoomenieEntranceBehaviour {
    private IEnumerator Start()
    {
        // Same hand-off as in act 2: each next component repeats this check, so the chain stops at
        // the component matching the current act.
        if (GameController.Story.CurrentAct > 3)
        {
            gameObject.AddComponent<SBB_BoomenieEntrance_Act4>();
            Destroy(this);
            yield break;
        }

        InitializeBoomenieEntrance();
        SetBeehiveCollider(false);
        SetFlowerCollider(false);
        SetCleanWaterfall();

        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        Lornevel.Story.StateSaveRequest ssr = new Lornevel.Story.StateSaveRequest();
        SetKettleForSale(ssr);
        TrySetForSale(Lornevel.Story.InstanceIds.DragonSawdust, ssr);
        TrySetForSale(Lornevel.Story.InstanceIds.WinterSoap, ssr);
        // StartCoroutine runs SetAlmondsForSale up to its first yield before returning, so
        // whatever the almond sale queues by then goes out with the Execute below.
        StartCoroutine(SetAlmondsForSale(ssr));
        GameController.Story.Storage.ActivateItemSpawning(Lornevel.Story.ActorId.Raisin, ssr);
        ssr.Execute();
    }

    private IEnumerator SetAlmondsForSale(Lornevel.Story.StateSaveRequest ssr)
    {
        if (shop.ContainsActor(Lornevel.Story.InstanceIds.ShopAlmond))
            yield break;

        Lornevel.Story.Actor almond = actorMan.GetActorByStateId(Lornevel.Story.InstanceIds.ShopAlmond);
        yield return StartCoroutine(shop.DoSetForSale(almond, ssr));
    }
    
    private void SetKettleForSale(StateSaveRequest ssr)
    {
        // The kettle is offered whenever the shop lacks it, without a purchased check.
        if (shop.ContainsActor(InstanceIds.Kettle))
            return;
        Actor kettle = actorMan.GetActorByStateId(InstanceIds.Kettle);
        shop.SetForSale(kettle, ssr);
    }
}
