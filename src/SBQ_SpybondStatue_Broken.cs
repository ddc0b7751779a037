/*
 * In the Questie story, hides the statue's hand until the help-hop quest is complete; otherwise
 * leaves it unchanged.
 */
using UnityEngine;

public class SBQ_SpybondStatue_Broken : StoryBehaviour
{
	protected override void DoInit()
	{
		if (GameController.Instance.CurrentStoryName != "Questie") { return; }

		if(GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHop))
		{
			return;
		}

		Actor.ActorInstance.gameObject.GetComponent<SpybondStatue>().SetHandActive(false);
	}
}
