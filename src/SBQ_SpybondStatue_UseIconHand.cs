/*
 * Runs the hand stage of the SpybondStatue. In the Questie story the hand is hidden until
 * QA2_HelpHop is completed, and it is shown once the hand item has been picked.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_SpybondStatue_UseIconHand : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		this.Actor.ActorInstance.gameObject.GetComponent<SpybondStatue>().SetHandActive(true);
	}

	protected override void DoInit()
	{
		base.DoInit();
		if (!(MonoSingleton<GameController>.Instance.CurrentStoryName != "Questie"))
		{
			if (!GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHop))
			{
				this.Actor.ActorInstance.gameObject.GetComponent<SpybondStatue>().SetHandActive(false);
			}
		}
	}
}
