/*
 * Behaviour for Theo waiting for bread that listens for QuestAssigned from init until disable.
 * When QA1_FixClock is assigned, it stops listening and sets the Impatient animation trigger if an
 * Animator is present.
 */
using Lornevel.Story;

public class SBQ_Theo_WaitingForBread : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, new Lornevel.Callback<Lornevel.Story.QuestMessageArgs>(OnQuestAssigned));
		base.DoInit();
	}

	private void OnDisable()
	{
		Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, new Lornevel.Callback<Lornevel.Story.QuestMessageArgs>(OnQuestAssigned));
	}

	private void OnQuestAssigned(Lornevel.Story.QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.QA1_FixClock)
		{
			// Unsubscribing first means the Impatient trigger fires at most once per subscription.
			Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, new Lornevel.Callback<Lornevel.Story.QuestMessageArgs>(OnQuestAssigned));
			if (GetComponent<UnityEngine.Animator>() != null)
			{
				GetComponent<UnityEngine.Animator>().SetTrigger("Impatient");
			}
		}
	}
}
