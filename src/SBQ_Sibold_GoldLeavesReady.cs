using Lornevel.Story;
using UnityEngine;
/// <summary>
/// Provides public access to methods on the NPC and sets an idle animation
/// </summary>
public class SBQ_Sibold_GoldLeavesReady : DefaultStoryBehaviour
{
    #region Fields

    private Animator anim;
    #endregion
    #region MonoBehaviour overrides
    protected override void DoInit()
    {
        // The Animator is optional. Without one the idle trigger is skipped, but base
        // initialisation still runs.
        anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.SetTrigger("Idle1");
        }
        // Base init runs after the trigger is set.
        base.DoInit();
    }
    #endregion

}
