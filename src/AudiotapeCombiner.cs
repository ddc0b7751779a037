/*
 * Lets an audiotape actor combine only with an actor whose WalkmanCombiner accepts it, and hands
 * the drop handling to that walkman.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class AudiotapeCombiner : ActorCombiner {
    
    
    protected override bool CheckCanCombineWith (Actor other) {
  
    
        WalkmanCombiner walkman = other.ActorInstance.GetComponent<WalkmanCombiner> ();
        
        return walkman != null && walkman.CanCombineWith(MyActor);
    }

    public override Actor CombineWith(Actor other)
    {
        return null;
    }

    public override void OnCombineDrop(Actor other)
    {
        // Expects a WalkmanCombiner on the other actor, the same condition CheckCanCombineWith
        // tests.
        other.ActorInstance.GetComponent<WalkmanCombiner>().OnCombineDrop(MyActor);
    }
}
