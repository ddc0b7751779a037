/*
 * Activates the dancing spot on initialisation. When the dance completes, one save request
 * completes both the storm-stopping and the rain-dance conditions, a loader check runs, and the
 * spot's settings are switched to true with no callback, so the completion handler is not kept.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_DancingSpot_DoTheReverseRainDance : StoryBehaviour
{

    private DancingSpot _dancingSpot;

    protected override void DoInit()
    {
        _dancingSpot = gameObject.GetComponent<DancingSpot>();
        _dancingSpot.SetSettings(false, CompletedAntiRaindance);
        _dancingSpot.Activate();
    }

    private void CompletedAntiRaindance()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_StopStorm, QuestConditions.AA2_StopStorm.StoppedStorm, ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_StopHydira, QuestConditions.AA1_StopHydira.DidRainDance, ssr);
        ssr.Execute();
        Actor.ForceLoaderCheck();
        _dancingSpot.SetSettings(true, null);
    }
}
