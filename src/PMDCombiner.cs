/*
 * Lets PMD actors combine, passing the work to the other actor's combiner with this actor as the
 * argument.
 */
using UnityEngine;
using Lornevel.Story;

public class PMDCombiner : ActorCombiner {

    protected override bool CheckCanCombineWith(Actor other)
    {
        return other.State.ObjectId == (int)ActorId.PMD;
    }
	
    public override Actor CombineWith(Actor other)
    {
        var otherCombiner = other.ActorInstance.GetComponent<ActorCombiner>();
        var myActorInfo = this.gameObject.GetComponent<ActorInfo>();

        // The PMDCombiner check stops two PMD actors handing the call back and forth; that case
        // returns null.
        if (otherCombiner != null && myActorInfo != null && !(otherCombiner is PMDCombiner))
        {
			return otherCombiner.CombineWith(myActorInfo.Actor);
        }

		return null;
    }
}
