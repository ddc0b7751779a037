/*
 * Default behaviour for the gatekeeper that also fires the Researching animation trigger on init.
 */
using Lornevel.Story;
using UnityEngine;

public class SBQ_Sp0rn0s_GateKeeper_A4 : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        GetComponent<Animator>().SetTrigger("Researching");
    }
}
