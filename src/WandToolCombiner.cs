using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Use with combining a branch/bare branch with a wand.
/// (tweak Wood component values from the inspector when needed)
/// </summary>
public class WandToolCombiner : ActorCombiner {
    /// <summary>
    /// Matches only when the first ActorCombiner found on the other actor is a WoodCombiner.
    /// </summary>
    protected override bool CheckCanCombineWith(Actor other) {
        return other.ActorInstance.GetComponent<ActorCombiner>() is WoodCombiner;
    }

    /// <summary>
    /// The wood does the combining, with the wand passed as the partner.
    /// </summary>
    public override Actor CombineWith(Actor other) {
        return other.ActorInstance.GetComponent<WoodCombiner>().CombineWith(MyActor);
    }

    /// <summary>
    /// Both inventory changes share one save request, so the swap is saved together on Execute.
    /// </summary>
    public override void OnCombineDrop(Actor other) {
        var backPack = GameController.Story.BackPack;
        var request = new StateSaveRequest();
        // Combine before removing, while the branch is still in the backpack.
        var result = CombineWith(other);
        backPack.Remove(other.Id, request);
        backPack.Add(result, request);
        request.Execute();
    }
}
