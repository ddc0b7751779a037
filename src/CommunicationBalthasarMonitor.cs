/*
 * Quest monitor given by Balthasar that completes the FoundBabelShell condition once the backpack
 * holds at least two BabelShells. If the quest is already assigned, StartMonitor listens for
 * backpack changes at once; otherwise it first waits for this quest's QuestAssigned message. Each
 * backpack change recounts the shells, and the backpack listener is removed after the condition is
 * completed.
 */
using System;
using System.Linq;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class CommunicationBalthasarMonitor : QuestMonitor {

	/// <summary>
	/// Threshold shared by Targets and CheckForBabelShells: a count of 2 or more passes, while 1
	/// keeps Jalvitia as the target.
	/// </summary>
	private const int neededBabelshells = 2;
	
	public override bool IsAssignable 
	{ 
		get 
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);
		}
	}
	
	public override Lornevel.Story.ActorId[] Givers 
	{
		get
		{
			return new ActorId[] { ActorId.Balthasar };
		}
	}
	
	public override Lornevel.Story.ActorId[] Targets
	{
		get
		{
			// Shows Jalvitia until enough shells are carried, then Balthasar.
			int numBabelShells = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.BabelShell).Count();
			if(numBabelShells >= neededBabelshells) {
				return new ActorId[] { ActorId.Balthasar };
			}else{
				return new ActorId[] { ActorId.Jalvitia };
			}
		}
	}

	public override void StartMonitor()
	{
		if(MonitoredQuest.Assigned) {
			Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
			// Checks immediately because the shells may already be carried when the monitor
			// starts, and then no change message would arrive.
			CheckForBabelShells();
		}else{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Assignments of other quests are ignored; the QuestAssigned listener stays registered
		// until OnDestroy.
		if(args.quest.Id == MonitoredQuest.Id) { 
			Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
			CheckForBabelShells();
		}
	}

	private void OnBackPackChanged()
	{
		CheckForBabelShells();
	}

	private void CheckForBabelShells()
	{
		int numBabelShells = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.BabelShell).Count();
		if(numBabelShells >= neededBabelshells) {
			// A new save request is created and executed here because backpack messages supply
			// none.
			StateSaveRequest ssr = new StateSaveRequest();
			MonitoredQuest.CompleteCondition(QuestConditions.AA2_CommunicationBalthasar.FoundBabelShell, ssr);
			ssr.Execute();
			Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
		}
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
		// Removes both listeners whichever of them were actually added.
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}
}
