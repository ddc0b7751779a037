/*
 * Produces a rope once CheckCanCombineWith passes. The result is a duplicate of the actor found by
 * brackRopeActorId, whose state records other's id as tinklelineid and this object's ActorInfo id
 * as opklimmusid.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class TinkleLineCombiner : ActorCombiner
{
    [Tooltip("When combined, this actor changes into another one with this id")]
    public ActorId brackRopeActorId = ActorId.BranckRope;
  
    protected override bool CheckCanCombineWith(Actor other)
    {
        // Both items must be in the backpack, and the other actor must be the Opklimmus.
        return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Opklimmus) &&
                GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TinkleLine) &&
                    other.State.ObjectId == (int)ActorId.Opklimmus;
    }


    public override Actor CombineWith(Actor other)
    {
        var brackRope = GameController.Story.ActorMan.FindActorByObjectId(brackRopeActorId);
        var newRope = GameController.Story.ActorMan.CreateDuplicate(brackRope.Id);

        newRope.State.SetString("tinklelineid", other.Id);
        newRope.State.SetString("opklimmusid", this.gameObject.GetComponent<ActorInfo>().ActorId);
        return newRope;
    }
}
