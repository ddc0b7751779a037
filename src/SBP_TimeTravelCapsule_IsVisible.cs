/*
 * On a click, removes the capsule's highlight and completes and saves the TracedTimeMachine
 * condition of PA3_TraceTimeMachine. It then forces a loader check and speaks a oneliner.
 */
using Lornevel.Story;

public class SBP_TimeTravelCapsule_IsVisible : StoryBehaviour
{
	protected override void DoInit()
	{
		Actor.Highlighted = true;
	}
	
	protected override void OnClickInRange()
	{
		Actor.Highlighted = false;
		var ssr = new StateSaveRequest();
		GameController.Story.QuestMan.CompleteCondition(QuestId.PA3_TraceTimeMachine, QuestConditions.PA3_TraceTimeMachine.TracedTimeMachine, ssr);
		ssr.Execute();
		Actor.ForceLoaderCheck();
		PlayerOneliners.SpeakOneliner("TimeTravelMachine_0");
	}
}
