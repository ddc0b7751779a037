/*
 * Drives the beehive in the Boomenie entrance. It shows the balloon cluster only at the floating
 * spawn and attaches a backpack target that accepts the MiniScope, plus the GiantBalloons while
 * the repair quest is active. Using the miniscoop loads the busy-beehive scene at the inside
 * navpoint. Using the giga balloon completes the repair and honey-jacuzzi conditions and removes
 * the balloon; after the save it rechecks Tarcis' loader and starts the act-one cutscene. When
 * that cutscene ends, the hive moves to the floating spawn, its grounded collider is disabled and
 * the target is rebuilt.
 */
using Lornevel.Story;
using Lornevel;

public class SBB_Beehive : StoryBehaviour {
	public static readonly string FloatingBeehiveSpawn = "BeehiveFloating";
	public static readonly string InsideBeehiveSpawn = "navpoint1";
	public static readonly string BalloonsName = "balloonsFancyCluster";	
	public static readonly string FloatingSpawn = "BeehiveFloating";
	public static readonly string beehiveGroundedColl = "beehiveGroundedColl";

	protected override void DoInit () {
		// transform.Find without a path looks only at direct children. The loader picks the
		// floating spawn once BA1_RepairBeehive is completed.
		transform.Find (BalloonsName).gameObject.SetActive (Actor.State.SpawnPoint == FloatingSpawn);
		CreateTarget ();
	}

	void CreateTarget () {
		BackpackItemTarget target = gameObject.AddComponent<BackpackItemTarget> ();
		if (GameController.Story.QuestMan.IsActive (QuestId.BA1_RepairBeehive)) {
			target.Init (Info.UseIconAnchor, ActorId.MiniScope, ActorId.GiantBalloons);
		} else {
			target.Init (Info.UseIconAnchor, ActorId.MiniScope);
		}
	}

	void OnItemPicked (ItemPickedParams ipp) {
		if (ipp.pickedItem.Id == InstanceIds.Miniscoop) {
			GameController.Instance.LoadScene (GlobalNames.BoomenieBusyBeehiveSceneName, InsideBeehiveSpawn);
		}

		if (ipp.pickedItem.Id == InstanceIds.GigaBalloon) {
			GameController.Story.QuestMan.CompleteCondition (QuestId.BA1_RepairBeehive, QuestConditions.BA1_RepairBeehive.RepairedBeehive, ipp.ssr);
			GameController.Story.QuestMan.CompleteCondition (QuestId.BA1_FillHoneyjacuzzi, QuestConditions.BA1_FillHoneyjacuzzi.FilledHoneyjacuzzi, ipp.ssr);
			
			GameController.Story.BackPack.Remove (InstanceIds.GigaBalloon, ipp.ssr);
			// Runs only after the save request executes, so the loader check and the cutscene
			// follow the stored quest changes.
			ipp.ssr.AddCallback ((StateSaveRequest result) => {
				Actor tarcis = GameController.Story.ActorMan.GetActorByStateId (InstanceIds.Tarcis);
                tarcis.ForceLoaderCheck();

				// Subscribed just before the cutscene starts. OnCutsceneEnded unsubscribes on the
				// first CutsceneEnded message, whatever its name.
				Messenger.AddListener<string> (Messages.CutsceneEnded, OnCutsceneEnded);
				UIController.StartCutscene ("cutscene_boomenie_act1", GlobalNames.BoomenieEntranceSceneName, "Entrance_navpoint20", false);
			});
		}
	}

	void OnCutsceneEnded (string name) {
		Messenger.RemoveListener<string> (Messages.CutsceneEnded, OnCutsceneEnded);

		if (name == "cutscene_boomenie_act1") {
			Actor.ForceLoaderCheck ();
			UnityEngine.Transform beehiveSpawnPoint = UnityEngine.GameObject.Find (FloatingBeehiveSpawn).transform;
			gameObject.transform.position = beehiveSpawnPoint.position;
			gameObject.transform.rotation = beehiveSpawnPoint.rotation;

			UnityEngine.GameObject.Find(beehiveGroundedColl).SetActive(false);

			// Removing the old target before DoInit adds a new one keeps the hive from holding
			// both. With the quest now completed, the new target accepts only the MiniScope.
			BackpackItemTarget target = gameObject.GetComponent<BackpackItemTarget> ();
			if (target != null) {
				Destroy (target);
			}
			DoInit();
		}
	}
}
