/*
 * Garbage side of bag combining: only accepts bags and delegates the actual merge to the bag's
 * combiner.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class GarbageCombiner : ActorCombiner
{
    protected override bool CheckCanCombineWith(Actor other)
    {
        return other.State.ObjectId == (int)ActorId.GarbageBag;
    }

    public override Actor CombineWith(Actor other)
    {
        ActorCombiner bag = other.ActorInstance.GetComponent<ActorCombiner>();
        ActorInfo thisActor = gameObject.GetComponent<ActorInfo>();
        // The bag's combiner adds this actor's id and decides whether a full bag replaces it.
        Actor result = bag.CombineWith(thisActor.Actor);
            
        return result;
    }
}
