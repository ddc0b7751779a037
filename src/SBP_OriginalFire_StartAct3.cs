/*
 * Lights the fire when the behaviour initialises, and does nothing else.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_OriginalFire_StartAct3 : StoryBehaviour
{
    protected override void DoInit()
    {
        GetComponent<OriginalFireBehaviour>().ToggleFire(true);
    }
}
