/*
 * Combines this actor with one whose combiner is a WandToolCombiner, producing a fresh duplicate
 * of the actor found by resultId. On drop, the backpack swaps this actor for that duplicate.
 */
using System.Collections.Generic;
using UnityEngine;
using Lornevel.Story;

public class WoodCombiner : ActorCombiner
{
    public ActorId resultId;

    override protected bool CheckCanCombineWith(Actor other)
    {
        return other.ActorInstance.GetComponent<ActorCombiner>() is WandToolCombiner;
    }
    override public Actor CombineWith(Actor other)
    {
        ActorManager man = GameController.Story.ActorMan;
        Actor torch = man.FindActorByObjectId(resultId);
        torch = man.CreateDuplicate(torch.Id, string.Empty, string.Empty, string.Empty);
        return torch;
    }
    override public void OnCombineDrop(Actor other)
    {
        BackPack pack = GameController.Story.BackPack;
        // Both backpack changes share one request and are saved together by Execute.
        StateSaveRequest request = new StateSaveRequest();
        Actor torch = CombineWith(other);
        pack.Remove(MyActor.Id, request);
        pack.Add(torch, request);
        request.Execute();
    }
}
