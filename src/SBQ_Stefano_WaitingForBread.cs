/*
 * Behaviour for Stefano waiting for bread. When his bread condition is already completed at init,
 * or right after an item is picked, it enables his one-liners and sets the Idle animation trigger.
 */
using Lornevel.Story;
using UnityEngine;

public class SBQ_Stefano_WaitingForBread : DefaultStoryBehaviour
{
	private static bool IsWaiting
	{
		get
		{
			Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
			return quest.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Stefano]);
		}
	}

	protected override void DoInit()
	{
		base.DoInit();
		if (!IsWaiting)
		{
			GotBread();
		}
	}

	protected override void AfterItemPickedActions(global::Lornevel.Story.StateSaveRequest ssr, ItemPickedParams ipp)
	{
		base.AfterItemPickedActions(ssr, ipp);
		GotBread();
	}

	private void GotBread()
	{
		// Needs ActorOneliners and an Animator on the same object; a missing one would make these
		// calls throw.
		GetComponent<ActorOneliners>().enabled = true;
		GetComponent<Animator>().SetTrigger("Idle");
	}
}
