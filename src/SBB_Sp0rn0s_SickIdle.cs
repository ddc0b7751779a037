/*
 * Shows Sp0rn0s sitting sick, with a LifeElixir use icon at its use anchor, and oneliners
 * preloaded.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Sp0rn0s_SickIdle : StoryBehaviour
{
    private BackpackItemTarget target;

    protected override bool PreLoadOneliners
    {
        get { return true; }
    }

    private void AddUseIcon()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.LifeElixir);
    }

    protected override void DoInit()
    {
        AddUseIcon();
        animator.SetTrigger("SittingSick");
    }
}
