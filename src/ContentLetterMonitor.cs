/*
 * Quest monitor with the letter as its giver that assigns its quest when LetterFromBalthasar is
 * picked up and then plays a oneliner once the pickup popup has closed. At start it also assigns
 * the quest if the letter is already carried and the quest is not yet assigned.
 */
using System.Collections;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class ContentLetterMonitor : QuestMonitor {
	
	public override ActorId[] Givers 
	{
		get
		{
			return new ActorId[] { ActorId.LetterFromBalthasar };
		}
	}
	
	private QuestId ID
	{
		get
		{
			// Casts the loaded quest's int id back to QuestId for the QuestMan calls.
			return (QuestId)MonitoredQuest.Id;
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		// Covers the case where the letter is already in the backpack, since no ItemCollected
		// message would arrive for it.
		if(GameController.Story.BackPack.ContainsActor(InstanceIds.LetterFromBalthasar) && !QuestMan.IsAssigned(ID)) {
			StateSaveRequest ssr = new StateSaveRequest();
			AssignQuest(ssr);
			ssr.Execute();
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnItemCollected(ActorMessageArgs args)
	{
		if(args.actor.Id == InstanceIds.LetterFromBalthasar) {
			StartCoroutine(DoWaitToSpeakOneliner());
			// Uses the collect message's save request, so the assignment is saved together with
			// the pickup.
			AssignQuest(args.ssr);
		}
	}

	private IEnumerator DoWaitToSpeakOneliner()
	{
		//Wait for '1 Kweton is toegevoegd aan je rugzak'
		while(!UIController.Instance.GUIIsShowing) { 
			yield return null;
		}
		while(UIController.Instance.GUIIsShowing) {
			yield return null;
		}
		PlayerOneliners.SpeakOneliner("ContentLetter", 3, 1.0f, true);
	}

	private void AssignQuest(StateSaveRequest ssr) 
	{
		// No condition list is passed, so the quest is assigned with null conditions.
		QuestMan.AssignQuest(ID, ssr, null);
	}
}
