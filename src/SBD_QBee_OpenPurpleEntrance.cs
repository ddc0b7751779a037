/*
 * Second stage of the bee's entrance chain, added by the red-entrance behaviour on reaching
 * QBeeSpawn2 or named by its loader. Until the purple-entrance quest is assigned the bee is
 * highlighted and shown as a quest giver; clicking starts the mission dialog while the quest is
 * unfinished, and completing the quest with Id 63 enables oneliners. Ending the purple-paint icon
 * dialog flies it over four points to QBeeSpawn3, where it attaches and initialises the
 * blue-entrance behaviour and removes itself.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_QBee_OpenPurpleEntrance : StoryBehaviour
{	
	public static readonly string QBeeWaypoint2 = "QBeeWaypoint2";
	public static readonly string QBeeWaypoint3 = "QBeeWaypoint3";
	public static readonly string QBeeWaypoint4 = "QBeeWaypoint4";
	public static readonly string QBeeSpawn3 = "QBeeSpawn3";
	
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
		actorOneliners.enabled = false;
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA5_OpenPurpleEntrance))
		{	
			Actor.Highlighted = true;
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
		}
	}
	
	protected override void OnClickInRange ()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenPurpleEntrance))
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.DA5_OpperbijnaatjeGeeftMissiePaars);
		}
	}

	private void FlyToNextLocation ()
	{
		GetComponent<NPCController>().walkSpeed = 4;
		WaypointFollower wpFollower = gameObject.GetComponent<WaypointFollower>();
		// The path runs QBeeWaypoint2, 3 and 4, then QBeeSpawn3; every name must be found in the
		// scene, as GameObject.Find returns null otherwise.
		wpFollower.Waypoints = new Transform[] { GameObject.Find(QBeeWaypoint2).transform, GameObject.Find(QBeeWaypoint3).transform, GameObject.Find(QBeeWaypoint4).transform, GameObject.Find(QBeeSpawn3).transform };
		wpFollower.loop = false;
		wpFollower.RandomOrder = false;
		wpFollower.StartTraversal();
	}
	
	private void OnDialogFinished (DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA5_OpperbijnaatjeGeeftMissiePaars)
		{
			Actor.Highlighted = false;
		}
		
		if (args.dialog == DialogNames.DA5_UseIconPaarseVerf)
		{
			FlyToNextLocation();
		}
	}
	
	private void OnQuestCompleted (QuestMessageArgs args)
	{
		// Qbee talking
		if (args.quest.Id == 63)
		{
			actorOneliners.enabled = true;
		}
	}
	
	private void ArrivedAtWaypoint (Transform waypoint)
	{
		if (waypoint.name != QBeeSpawn3)
		{
			return;
		}
		
		// Arrived at three spawn point
		// Make oppenedBlueEntrance
		if (gameObject.GetComponent<SBD_QBee_OpenBlueEntrance>() == null)
		{
			// The null check keeps a second arrival from stacking a duplicate behaviour; Init
			// hands the same Actor to the new component.
			StoryBehaviour bh = gameObject.AddComponent<SBD_QBee_OpenBlueEntrance>();
			bh.Init(Actor);
		}
		
		// Set after the new behaviour's Init, so this is the value that remains.
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
		Destroy(this);
	}
}
