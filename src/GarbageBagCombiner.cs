/*
 * Bag side of garbage combining: appends each garbage actor's id to the bag's "actors" array and
 * switches to a duplicated full-bag actor once it holds ten.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class GarbageBagCombiner : ActorCombiner
{
    static readonly int garbageBagSize = 10;

    protected override bool CheckCanCombineWith(Actor other)
    {
        return other.ActorInstance.GetComponent<ActorCombiner>() is GarbageCombiner;
    }

    public override Actor CombineWith(Actor other)
    {
        Actor result = gameObject.GetComponent<ActorInfo>().Actor;

        result.State.AddArrayValue("actors", other.Id);

        // For example, adding the 9th id returns this same bag, but adding the 10th returns the
        // full-bag duplicate instead.
        if (result.State.GetArrayLength("actors") < garbageBagSize)
        {
            return result;
        }

        Actor fullBag = GameController.Story.ActorMan.FindActorByObjectId(ActorId.GarbageBagFull);
        Actor fullBagActor = GameController.Story.ActorMan.CreateDuplicate(fullBag.Id, string.Empty, string.Empty, string.Empty);

        return fullBagActor;
    }
}
