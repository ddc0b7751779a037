/*
 * Third stage of the bee's entrance chain, added by the purple-entrance behaviour on reaching
 * QBeeSpawn3 or named by its loader. The bee is highlighted until the blue-entrance quest is
 * assigned, and clicking starts the mission dialog while that quest is unfinished. Ending the
 * blue-paint icon dialog, or init after the quest is already completed, flies it over three
 * points; reaching QBeeSpawn4 forces a loader check, switches to a looping path and removes this
 * behaviour.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_QBee_OpenBlueEntrance : StoryBehaviour
{	
	public static readonly string QBeeWaypoint4 = "QBeeWaypoint4";
	public static readonly string QBeeWaypoint5 = "QBeeWaypoint5";
	public static readonly string QBeeSpawn4 = "QBeeSpawn4";
	
	void Awake ()
	{	
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}
	
	void OnDestroy ()
	{	
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	protected override void DoInit ()
	{	
		// Oneliners stay off until the quest with Id 64 completes, as handled in OnQuestCompleted.
		actorOneliners.enabled = false;
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA5_OpenBlueEntrance))
		{	
			Actor.Highlighted = true;
		}
		if(GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenBlueEntrance))
		{
			// Move to QBeeSpawn4
			FlyToNextLocation();
			// Set status icon to inactive
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		}
	}
	
	protected override void OnClickInRange ()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenBlueEntrance))
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.DA5_OpperbijnaatjeGeeftMissieBlauw);
		}
	}

	private void FlyToNextLocation ()
	{
		GetComponent<NPCController>().walkSpeed = 3;
		WaypointFollower wpFollower = gameObject.GetComponent<WaypointFollower>();
		// All three named objects must exist in the scene, since GameObject.Find returns null for
		// a missing name.
		wpFollower.Waypoints = new Transform[] { GameObject.Find(QBeeWaypoint4).transform, GameObject.Find(QBeeWaypoint5).transform, GameObject.Find(QBeeSpawn4).transform };
		wpFollower.loop = false;
		wpFollower.RandomOrder = false;
		wpFollower.StartTraversal();
	}
	
	private void OnDialogFinished (DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA5_OpperbijnaatjeGeeftMissieBlauw)
		{
			Actor.Highlighted = false;
		}
		
		// Make icon inactive
		if (args.dialog == DialogNames.DA5_UseIconBlauweVerf)
		{
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			FlyToNextLocation();
		}
	}
	
	private void OnQuestCompleted (QuestMessageArgs args)
	{
		// Qbee talking
		if (args.quest.Id == 64)
		{
			actorOneliners.enabled = true;
		}
	}

	private void UpdateWaypointFollower ()
	{
		WaypointFollower wpFollower = gameObject.GetComponent<WaypointFollower>();
		// Reuses the waypoint list held by the QBeeSpawn4 object's own WaypointFollower and loops
		// it indefinitely.
		wpFollower.Waypoints = GameObject.Find(QBeeSpawn4).GetComponent<WaypointFollower>().Waypoints;
		wpFollower.loop = true;
		wpFollower.RandomOrder = false;
		wpFollower.StartTraversal();
	}
	
	private void ArrivedAtWaypoint (Transform waypoint)
	{
		// Only arrival at the final point, QBeeSpawn4, acts; the two intermediate waypoints return
		// early.
		if (waypoint.name != QBeeSpawn4)
		{
			return;
		}
		
		// Arrived at fourth spawn, force QB to update its state
		Actor.ForceLoaderCheck();
		UpdateWaypointFollower();
		// Destroy takes effect at the end of the frame, and OnDestroy then unsubscribes both
		// listeners.
		Destroy(this);
	}
}
