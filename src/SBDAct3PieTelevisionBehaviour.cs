/*
 * Shows progress of one configurable quest on a screen: the number of conditions still open, a
 * completed label, and objects hidden once the quest is done. It refreshes once after the story
 * state has loaded. While the component is enabled, it refreshes again on every update or
 * completion message for that quest.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class SBDAct3PieTelevisionBehaviour : MonoBehaviour
{
	public GameObject[] hideWhenComplete;
	public Text conditionCountLabel;
	public Text completedLabel;
	
	public QuestId questToMonitor;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (DoInitialize());
	}
	
	IEnumerator DoInitialize ()
	{
		while(!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		
		UpdateQuestProgress ();
	}
	
	void OnEnable ()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);	
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);	
	}
	
	void OnDisable ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);	
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);	
	}
	
	void OnQuestUpdated(QuestMessageArgs args)
	{
		if((int)questToMonitor != args.quest.Id)
		{
			return;
		}
		
		UpdateQuestProgress(args.quest);
	}
	
	void UpdateQuestProgress()
	{
		QuestManager qm = GameController.Story.QuestMan;
		Quest q = qm.GetQuest( questToMonitor );
		
		UpdateQuestProgress (q);
	}
	
	void UpdateQuestProgress(Quest quest)
	{
		foreach (GameObject o in hideWhenComplete)
		{
			o.SetActive(!quest.Completed);
		}
		completedLabel.gameObject.SetActive(quest.Completed);
		// The label shows open conditions, not completed ones: 5 conditions with 3 done displays
		// "2".
		conditionCountLabel.text = (quest.NbConditions - quest.NbCompletedConditions).ToString ();
	}
}
