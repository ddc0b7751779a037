/*
 * Base for items that can be combined with another actor from the backpack. CanCombineWith checks
 * a story bitmask before it asks the subclass. OnCombineDrop collects every backpack change in one
 * StateSaveRequest and executes it at the end.
 */
using Lornevel.Story;
using UnityEngine;

public abstract class ActorCombiner : MonoBehaviour
{
    protected abstract bool CheckCanCombineWith(Actor other);
    public abstract Actor CombineWith(Actor other);

    /// <summary>
    /// Bits 0 to 6 make 127, so stories whose flag is one of the first seven bits are active until
    /// SetStoryFlags changes this.
    /// </summary>
    private int activeStoryMask = (1 << 0) | (1 << 1) | (1 << 2) |
                              (1 << 3) | (1 << 4) | (1 << 5) | (1 << 6);

    public int StoryMask { get { return activeStoryMask; } }

    protected Actor MyActor { get { return GetComponent<ActorInfo>().Actor; } }


    public bool CanCombineWith(Actor other)
    {
        // For example, flag 8 (bit 3) gives 127 & 8 = 8 and is allowed, while flag 128 gives 0 and
        // is refused.
        bool currentStoryActive = (activeStoryMask & (int) GameController.Instance.CurrentStoryFlag) != 0;
        if(!currentStoryActive)
        {
            return false;
        }

        return CheckCanCombineWith(other);
    }
    
    public virtual void OnCombineDrop(Actor other)
    {
        BackPack backPack = GameController.Story.BackPack;
        StateSaveRequest request = new StateSaveRequest();
        request.Add(MyActor.State, true);
        Actor combined = CombineWith(other);
        backPack.Remove(other.Id, request);
        // Only when the combination yields a different actor is this one removed and the result
        // added; otherwise this actor stays in the backpack.
        if (!ReferenceEquals(MyActor, combined))
        {
            backPack.Remove(MyActor.Id, request);
            combined.AddToBackPack(request);
        }
        request.Execute();
    }

    public void SetStoryFlags(int flags)
    {
        activeStoryMask = flags;
    }
}
