using Lornevel.Story;
using UnityEngine;
/// <summary>
/// Provides public access to methods on the NPC and sets an idle animation
/// </summary>
public class SBQ_Sibold_LastEnginePartReady : DefaultStoryBehaviour
{

    #region MonoBehaviour overrides
    protected override void DoInit()
    {
        // The Animator is optional. The idle trigger is only set when one is present.
        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("Idle1");
        }
        base.DoInit();
    }
    #endregion

}
