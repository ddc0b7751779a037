/*
 * Lets this actor combine only with the tinkle line actor, and only while both the opklimmus and
 * the tinkle line are in the backpack. Combining creates a duplicate of the actor found by
 * brackRopeActorId and writes the ids of the tinkle line and of this object's actor into the
 * duplicate's string state.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class OpklimmusCombiner : ActorCombiner
{
    [Tooltip("When combined, this actor changes into another one with this id")]
    public ActorId brackRopeActorId = ActorId.BranckRope;

    protected override bool CheckCanCombineWith(Actor other)
    {
        bool hasOpklimmus = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Opklimmus);
        bool hasTinkleLine = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TinkleLine);
        // Both backpack items have to be owned, and the target has to be the tinkle line.
        return hasOpklimmus && hasTinkleLine && other.State.ObjectId == (int)ActorId.TinkleLine;
    }

    public override Actor CombineWith(Actor other)
    {
        // The template actor must exist in the actor manager; its Id is what gets duplicated.
        Actor brackRope = GameController.Story.ActorMan.FindActorByObjectId(brackRopeActorId);
        Actor newRope = GameController.Story.ActorMan.CreateDuplicate(brackRope.Id);

        newRope.State.SetString("tinklelineid", other.Id);
        newRope.State.SetString("opklimmusid", gameObject.GetComponent<ActorInfo>().ActorId);

        return newRope;
    }
}
