/*
 * A wrapping paper combines by asking the other actor's combiner to combine with the paper. It
 * refuses when the other actor is also wrapping paper or when either side lacks a combiner or an
 * ActorInfo.
 */
using Lornevel.Story;
using UnityEngine;

public class WrappingPaperCombiner : ActorCombiner {

    protected override bool CheckCanCombineWith(Actor other)
    {
        ActorCombiner c = other.ActorInstance.GetComponent<ActorCombiner>();
        ActorInfo info = gameObject.GetComponent<ActorInfo>();
        // The check is delegated so the other item's rules decide whether the paper fits it.
        return c != null && info != null && !WrappingPaper.IsWrappingPaper(other) && c.CanCombineWith(info.Actor);
    }

    public override Actor CombineWith(Actor other)
    {
        ActorCombiner c = other.ActorInstance.GetComponent<ActorCombiner>();
        ActorInfo info = gameObject.GetComponent<ActorInfo>();
        // A refused combination returns null instead of an actor.
        return c != null && info != null && !WrappingPaper.IsWrappingPaper(other) ? c.CombineWith(info.Actor) : null;
    }
}
