/*
 * Combines a bag with actors whose combiner is a PMDCombiner, recording each one's id in the bag's
 * actors array.
 */
using UnityEngine;
using Lornevel.Story;

public class PMDBagCombiner : ActorCombiner
{
	private static readonly int PMDBagSize = 10;
	
	protected override bool CheckCanCombineWith (Actor other)
	{
		var t = other.ActorInstance.GetComponent<ActorCombiner>() as PMDCombiner;
		return t != null;
	}
	
    public override Actor CombineWith (Actor other)
    {
        Actor bag = gameObject.GetComponent<ActorInfo>().Actor;
        bag.State.AddArrayValue("actors", other.Id);

        // Below 10 ids the same bag is returned; once the array holds 10 ids a duplicate of the
        // full-bag actor is returned instead.
        if (bag.State.GetArrayLength("actors") < PMDBagSize)
        {
            return bag;
        }
		
		
		Actor fullBag = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PMDBagFull);
		Actor newActor = GameController.Story.ActorMan.CreateDuplicate(fullBag.Id);
	    return newActor;
	}
}
