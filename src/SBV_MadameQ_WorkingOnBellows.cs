/*
 * Completes the Bellows condition of VA2_HeatNest as soon as it initialises, saving it right away.
 * It then plays the MadameQFixing2 animator trigger and, after LengthWorking seconds (8), calls
 * Actor.ForceLoaderCheck.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_MadameQ_WorkingOnBellows : StoryBehaviour
{
    private const float LengthWorking = 8;

    protected override void DoInit()
    {
        var ssr = new StateSaveRequest();
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA2_HeatNest, QuestConditions.VA2_HeatNest.Bellows, ssr);
        ssr.Execute();
        
        StartCoroutine(DoFixBellows());
    }

    private IEnumerator DoFixBellows()
    {
        var animator = GetComponent<Animator>();
        animator.SetTrigger("MadameQFixing2");
        yield return new WaitForSeconds(LengthWorking);
        
        Actor.ForceLoaderCheck();
    }
}
