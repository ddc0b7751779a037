/*
 * Base component for quest monitors. Initialize stores the quest and starts a coroutine that polls
 * each frame until story state is loaded, so no subclass logic runs on unloaded state. If the
 * quest is already completed, the monitor then destroys itself; otherwise StartMonitor runs, and
 * completion of the monitored quest makes the DiscardableItemsOnQuestCompleted items discardable.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public abstract class QuestMonitor : MonoBehaviour
{
	/// <summary>
	/// Shared zero-length array returned by the default actor lists.
	/// </summary>
	protected static readonly ActorId[] EmptyActorIdList = new ActorId[0];

	protected Quest MonitoredQuest { get; private set; }

	protected QuestManager QuestMan => GameController.Story.QuestMan;
    
	public virtual bool IsCompleted => MonitoredQuest.Completed;
    
	public virtual bool IsAssignable => true;
    
	public virtual ActorId[] Givers => EmptyActorIdList;

	public virtual ActorId[] Targets => EmptyActorIdList;

	public virtual ActorId[] DiscardableItemsOnQuestCompleted => EmptyActorIdList;
    
	
	public virtual void StartMonitor()
	{
		
	}

	public void Initialize(Quest quest)
	{
		MonitoredQuest = quest;

		StartCoroutine(DoInitialize());
	}
	
	private IEnumerator DoInitialize()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		
		if (IsCompleted)
		{
			Destroy(gameObject);
		}
		else
		{
			StartMonitor();
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest == MonitoredQuest)
		{
			if (DiscardableItemsOnQuestCompleted.Length > 0)
			{
				GameController.Story.BackPack.MakeItemsDiscardable(DiscardableItemsOnQuestCompleted, args.ssr);
			}
		}
	}
}
