/*
 * On the first click on the highlighted downed thief, speaks a oneliner, assigns
 * PA4_DismantleTimeThiefTwo and forces a loader check once the save request runs its callback. The
 * _triggered flag makes later clicks do nothing.
 */
using Lornevel.Story;

public class SBP_TimeThiefTwo_TakenDown : StoryBehaviour
{
	private bool _triggered;
	
	protected override void DoInit()
	{
		Actor.Highlighted = true;
	}
	
	protected override void OnClickInRange()
	{
		if (!_triggered)
		{
			_triggered = true;
			PlayerOneliners.SpeakOneliner("DismantleTimeThermosTwo_0");
			var ssr = new StateSaveRequest();
			GameController.Story.QuestMan.AssignQuest(QuestId.PA4_DismantleTimeThiefTwo, ssr);
			ssr.AddCallback
			(
				(r) => {Actor.ForceLoaderCheck();}
			);
			ssr.Execute();
		}
	}

}
