/*
 * Behaviour that shows the researching actor highlighted. On click, it marks act 4 finished and
 * completes the solution-quest condition, then plays the act 4 cutscene. The end of any cutscene
 * removes the listener and forces a loader check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_Sp0rn0s_TriggerCutscene : StoryBehaviour
{
    protected override void DoInit()
    {
        GetComponent<Animator>().SetTrigger("Researching");
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        OnClickAfterTimelock();
    }

    private void OnClickAfterTimelock()
    {
        // Both story changes share one save request, which is executed before the cutscene starts.
        var ssr = new StateSaveRequest();
        GameController.Story.SetActFinished(4, ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.QA4_GetSpeurneusSolution, QuestConditions.QA4_GetSpeurneusSolution.SpeurneusDone, ssr);
        ssr.Execute();
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        UIController.StartCutscene(GlobalNames.QuestieAct4CutsceneName);
    }

    private void OnCutsceneEnded(string cutscene)
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Actor.ForceLoaderCheck();
    }
}
