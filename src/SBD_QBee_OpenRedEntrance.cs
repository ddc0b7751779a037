/*
 * First stage of the bee's entrance chain. Until the red-entrance quest is assigned the bee is
 * highlighted; clicking starts the red mission dialog while that quest is unfinished, and
 * completing the quest with Id 62 enables oneliners. Ending the red-paint icon dialog flies it via
 * QBeeWaypoint1 to QBeeSpawn2, where it attaches and initialises the purple-entrance behaviour,
 * marks the actor as a quest giver and removes itself.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_QBee_OpenRedEntrance : StoryBehaviour
{	
	public static readonly string QBeeWaypoint1 = "QBeeWaypoint1";
	public static readonly string QBeeSpawn2 = "QBeeSpawn2";
	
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
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA5_OpenRedEntrance))
		{	
			Actor.Highlighted = true;
		}
	}
	
	protected override void OnClickInRange ()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenRedEntrance))
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.DA5_OpperbijnaatjeGeeftMissieRood);
		}
	}

	private void FlyToNextLocation ()
	{
		// Speed 4 matches the purple stage; the blue stage flies at 3.
		GetComponent<NPCController>().walkSpeed = 4;
		WaypointFollower wpFollower = gameObject.GetComponent<WaypointFollower>();
		wpFollower.Waypoints = new Transform[] { GameObject.Find(QBeeWaypoint1).transform, GameObject.Find(QBeeSpawn2).transform };
		wpFollower.loop = false;
		wpFollower.RandomOrder = false;
		wpFollower.StartTraversal();
	}
	
	private void OnDialogFinished (DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA5_OpperbijnaatjeGeeftMissieRood)
		{
			Actor.Highlighted = false;
		}
		
		if (args.dialog == DialogNames.DA5_UseIconRodeVerf)
		{
			FlyToNextLocation();
		}
	}
	
	private void OnQuestCompleted (QuestMessageArgs args)
	{
		// Qbee talking
		if (args.quest.Id == 62)
		{
			actorOneliners.enabled = true;
		}
	}
	
	private void ArrivedAtWaypoint (Transform waypoint)
	{
		// Arrival at QBeeWaypoint1 is ignored; only QBeeSpawn2 triggers the hand-over.
		if (waypoint.name != QBeeSpawn2)
		{
			return;
		}
		
		// Arrived at second spawn point
		// Make openPurpleEntrance
		if (gameObject.GetComponent<SBD_QBee_OpenPurpleEntrance>() == null)
		{
			StoryBehaviour bh = gameObject.AddComponent<SBD_QBee_OpenPurpleEntrance>();
			bh.Init(Actor);
		}
		
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
		// Destroy takes effect at the end of the frame, and OnDestroy then unsubscribes this
		// behaviour's listeners.
		Destroy(this);
	}
}
