/*
 * Quest monitor that, once started, completes the next condition of its quest for each collected
 * Trinket, saving through the collect message's request; it unsubscribes when destroyed.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class CollectTrinketsPolpoMonitor : QuestMonitor 
{
	public override void StartMonitor()
	{
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}
	
	private void OnItemCollected(ActorMessageArgs args)
	{
		if(args.actor.ActorId == ActorId.Trinket) {
			MonitoredQuest.CompleteNextCondition(args.ssr);
		}
	}
}
