/*
 * Lets the player give Verna the Bellows. Init adds a BackpackItemTarget for that item at the
 * use-icon anchor, and a click in range opens VA2_VernaGeeftMissieBlaasbalg. A picked item
 * destroys the target and starts a coroutine that lights the nest, waits for it, and then grants
 * the FuelStone, completes the VA2_HeatNest condition and removes the item under a single save
 * request.
 */
using System.Collections;
using Lornevel.Story;

public class SBV_Verna_WaitingForNestHeated : StoryBehaviour
{
    private static readonly ActorId UseIconItem = ActorId.Bellows;

    private BackpackItemTarget target;

    protected override void DoInit()
    {
        CreateTargetIfNeeded();
    }

    private void CreateTargetIfNeeded()
    {
        // The null check keeps repeated inits from adding a second target to the same object.
        if (target != null) return;

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, UseIconItem);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(DialogNames.VA2_VernaGeeftMissieBlaasbalg);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        Destroy(target);

        //Bellow gegeven
        //Wachten tot vuur brandt

        StartCoroutine(VernaBellowGivenUpdate(pickedParams));
    }

    private IEnumerator VernaBellowGivenUpdate(ItemPickedParams pickedParams)
    {
        //Ker laten branden
        SBV_Verna_Nest nest = Actor.ActorInstance.GetComponent<SBV_Verna_Nest>();
        nest.SetActive(true, false);

        //Wachten tot keer brandt
        while (nest.LerpingState)
        {
            yield return null;
        }

        StateSaveRequest req = new StateSaveRequest();
        Actor fuelstone = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.FuelStone);
        // The actor found by the FuelStone id is passed to CreateNewActor, and the returned actor
        // is the one added to the backpack with the WhenNew option.
        fuelstone = GameController.Story.ActorMan.CreateNewActor(fuelstone);
        fuelstone.AddToBackPack(req, AddToBackpackAcquireOption.WhenNew);

        //Quest volbrengen
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA2_HeatNest, QuestConditions.VA2_HeatNest.Delivered, req);
        GameController.Story.BackPack.Remove(pickedParams.pickedItem.Id, req);
        // The loader check and the VA2_VernaUseIconBlaasbalg dialog run only in the request's
        // callback, after the queued changes execute.
        req.Execute((StateSaveRequest ssr) =>
        {
            Actor.ForceLoaderCheck();
            GameController.Story.DialogMan.StartDialog(DialogNames.VA2_VernaUseIconBlaasbalg);
        });
    }
}
