/*
 * Lets this actor combine with the big red weight or the ton actor once both are in the backpack.
 * The result is a duplicate of the actor template named by cementedTon, which records both source
 * ids and is saved.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class CementedTonCombiner : ActorCombiner
{
    [Tooltip("When combined, this actor changes into another one with this id")]
    public ActorId cementedTon = ActorId.CementedTon;

    /// <summary>
    /// Both items must already be in the backpack, and the other actor must be one of them; the
    /// actor carrying this component is not checked here.
    /// </summary>
    protected override bool CheckCanCombineWith(Actor other)
    {
        return GameController.Story.BackPack.ContainsActorByObjectId((int)ActorId.BigRedWeight) &&
            GameController.Story.BackPack.ContainsActorByObjectId((int)ActorId.TonTonTon) &&
            (other.State.ObjectId == (int)ActorId.BigRedWeight || other.State.ObjectId == (int)ActorId.TonTonTon);
    }

    public override Actor CombineWith(Actor other)
    {
        Actor cPackActor = GameController.Story.ActorMan.FindActorByObjectId(cementedTon);
        Actor actor = GameController.Story.ActorMan.CreateDuplicate(
            cPackActor.Id,
            string.Empty,
            string.Empty,
            string.Empty);

        // The new actor stores the other actor's id and this object's ActorInfo id, and its state
        // is saved before it is returned.
        actor.State.SetString("tonid", other.Id);
        actor.State.SetString("vanjewelstecementid", gameObject.GetComponent<ActorInfo>().ActorId);
        new StateSaveRequest(actor.State, false).Execute();

        return actor;
    }
}
