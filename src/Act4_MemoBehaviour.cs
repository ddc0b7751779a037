/*
 * Runs an elephant NPC's act-4 behaviour as a state machine whose resting state is worked out from
 * quest and dialog save data. DoInit starts a coroutine that waits for the story and actors to
 * load. It then resolves dialog states and scene transforms, restores position, skin, portrait,
 * shoes and mice visibility, computes the state and only then subscribes to dialog, quest and
 * backpack messages. Dialog endings write flags, quest conditions and nav icons into the event's
 * save request and may start walks, and OnStoppedMoving turns each walking state into its resting
 * state. Clicks on the NPC or on the stone pick a dialog or a one-liner balloon from the current
 * state.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// These attributes make Unity add the Animator, highlight, portrait container and NPCController,
/// which the code fetches with GetComponent and uses without null checks; the skin, shoes, mice and
/// portrait changer components are not required here and are fetched the same way.
/// </summary>
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(ActorHighlight))]
[RequireComponent(typeof(DialogPortraitContainer))]
[RequireComponent(typeof(NPCController))]
public class Act4_MemoBehaviour : StoryBehaviour {

	//Nav is navigation

	/// <summary>
	/// States of Memo during act 4.
	/// </summary>
	private enum MyStates { 
		/// <summary>
		/// UpdateState derives the resting states from save data, while the three Walking states
		/// are entered only from dialog outcomes and are left only through OnStoppedMoving.
		/// </summary>
		Uninitialized, NoInteraction, InDialog, WalkingToStone, WalkingToMouses, ScaredOfMouses, WalkingToCalmPosition, MemoCalm, IsAngry, 
		IsGatekeeper, MemoStoryFinished, Oneliners
	};

	//static
	private static readonly float MStoneInteractionDistance = 6f;
	/// <summary>
	/// Passed to each BackpackItemTarget as its showIconDistance when CreateTarget builds one.
	/// </summary>
	private static readonly float ShowIconDistance = 9f;

	//Dialog stuff
	private static readonly int ToldLamaSecretNode = 40;
	/// <summary>
	/// Node ids in DA4_MemoOlifant; ending the dialog on one of them sets isAngry on the lama's or
	/// the anteater's dialog state.
	/// </summary>
	private static readonly int ToldAnteaterSecretNode = 39;

	private static readonly int MemoToldSecretNodeOne = 34;
	private static readonly int MemoToldSecretNodeTwo = 35;

	private static readonly int SugarOwlsNodeOne = 4;
	private static readonly int SugarOwlsNodeTwo = 6;

	/// <summary>
	/// Shares the value 4 with SugarOwlsNodeOne, but the two are tested against different dialogs,
	/// so they never match the same ending.
	/// </summary>
	private static readonly int MemoAcceptsSugarBeansNode = 4;

	private static readonly int MemoAcceptsCamouPaintNode = 8;

	private static readonly int ActivateMouseFreeRoadNodeOne = 56;
	private static readonly int ActivateMouseFreeRoadNodeTwo = 58;

	private static readonly int MouseShoesNode = 68;

	private static readonly int MemoAcceptsMouseShoesNode = 5;

	/// <summary>
	/// Compared with amountOfMouseShoesGiven after it is incremented: reaching 1 shows the front
	/// shoes, and reaching 2 completes the mouse-free-road quest and sends the NPC walking to the
	/// mice.
	/// </summary>
	private static readonly int FirstAmountOfMouseShoes = 1;
	private static readonly int TotalAmountOfMouseShoes = 2;

	private static readonly int PeaceBetweenMemoAndMousesNode = 96;

	/// <summary>
	/// Waypoints are looked up by prefix plus index, so the roaming set is
	/// MemoRoamingDestination0..2 and the trip is MemoTrip0..4 under the Story/Transforms parent.
	/// </summary>
	private static readonly int NbRoamingDestinations = 3;
	private static readonly int NbMemoTripDestinations = 5;
	private static readonly int toldMemoSecretNode = 46;

	/// <summary> Different portraits for when Memo wears the camouflage or not.</summary>
	private Dictionary<string, Texture2D> dialogParams;

	/// <summary>
	/// The anchor name goes into BalloonParams for one-liners; the use-target name is searched
	/// among direct children in CreateTarget.
	/// </summary>
	private static readonly string OnelinerAnchorName = "balloonAnchor";
	private static readonly string MemoUseTargetName = "MemoUseTarget";

	//GameObject names
	private static readonly string MStonePath = "Story/StoryObjects/MSteen";
	private static readonly string StoryNavParentPath = "Story/Transforms";
	private static readonly string MemoStartSpawn = "MemoStartSpawn";
	private static readonly string MemoAtMousesSpawn = "MemoAtMouses";
	private static readonly string MemoAtMousesLookDirection = "MemoAtMousesLookDirection";
	private static readonly string MemoGatekeeperSpawn = "MemoGatekeeperSpawn";
	private static readonly string MemoRoamingDestinationPrefix = "MemoRoamingDestination";
	private static readonly string MemoTripDestinationsPrefix = "MemoTrip";
	private static readonly string MemoBodyName = "NPC_Elephant";

	//Actor names
	private const string SugarBeansObjectName = "SugarBeans";
	private const string BucketGreenObjectName = "BucketGreen";
	private const string MouseShoesObjectName = "MouseShoes";

	//NavPoints
	private static readonly string MStoneNavPoint = "navpoint47";
	private static readonly string MemoRunningNavPoint = "navpoint12";
	private static readonly string MemoNavPoint = "navpoint12";

	//Image names
	private static readonly string DialogPortraitDefault = "default";
	private static readonly string DialogPortraitCamouflage = "camouflage";

	//Oneliners
	private static readonly OnelinerCollection MemoOneliners = new OnelinerCollection(Enumerable.Range(0, 4).Select(i => "oneliner_MemoOlifant_A4_" + i).ToArray());
	private static readonly OnelinerCollection MemoNoInteractionOneliners = new OnelinerCollection(Enumerable.Range(0, 3).Select(i => "oneliner_MemoNoInteraction_A4_" + i).ToArray());
	private static OnelinerCollection tooHeavyOneliners;
	/// <summary>
	/// Built on first access and, being static, shared by every instance; it holds a single group
	/// of three keys.
	/// </summary>
	public static OnelinerCollection TooHeavyOneliners { get {
			if (tooHeavyOneliners == null) {
				tooHeavyOneliners = new OnelinerCollection(new string[][] {
					new string[] { "TooHeavy_01", "TooHeavy_02", "TooHeavy_03" }
				});
			}
			return tooHeavyOneliners;
		}
	}

	/// <summary>
	/// SetUseIcon destroys and rebuilds this on every call, so there is at most one target,
	/// offering whichever item the current quest step wants.
	/// </summary>
	private BackpackItemTarget itemTarget; //target that lets Eshe use an icon on Memo

	private DialogState memoDialogState;
	private DialogState lamaDialogState;
	private DialogState anteaterDialogState;
	private SceneState sceneState;

	/// <summary>
	/// Elephant behaviour:
	/// 1) he roams around the area where he got scared, this is the default one and is the waypointfollower that the prefab has
	/// 2) then he moves to the location where he helps the mice, near the entrance to the temple
	/// 3) when Memo moves there, if he is scared of the mice he will run back to his initial roaming position
	/// 4) if he isn't scared anymore, he will walk to his gatekeeper position
	/// </summary>
	private WaypointFollower waypointFollower;
	/// <summary>
	/// Starting from Uninitialized makes the first SetState call always run its side effects,
	/// because SetState ignores a request for the state it is already in.
	/// </summary>
	private MyStates myState = MyStates.Uninitialized;

	private GameObject mStone = null;
	private GameObject body;

	/// <summary>
	/// Applied to the SimpleSmoothModifier in DoInit: path segments of at most 1.5 units at full
	/// strength.
	/// </summary>
	private SimpleSmoothModParams crudeWalk = new SimpleSmoothModParams { maxSegmentLength = 1.5f, strength = 1 };

	private Transform storyNavParent;
	private Transform memoStartSpawn;
	private Transform memoAtMouses;
	private Transform memoAtMousesLookDirection;
	private Transform memoGatekeeperSpawn;

	//Result of UseIcon
	ItemPickedParams useIconPickResult;
	
	/// <summary>
	/// Only the smoothing and the portrait dictionary are set right away; everything that reads
	/// story managers waits in the coroutine until they are loaded.
	/// </summary>
	protected override void DoInit() {
		crudeWalk.Apply(GetComponent<SimpleSmoothModifier>());

		dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;

		StartCoroutine(InitializeBehaviour());
	}

	IEnumerator InitializeBehaviour() {
		// Waits until saved story state is loaded and actors are started; all later code relies on
		// dialog states and quests being available.
		yield return new WaitUntil(() => { return GameController.Story.IsStoryStateLoaded && GameController.Story.ActorMan.AreActorsStarted; });

		//Memo dialog
		this.memoDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_MemoOlifant);
		// isAngry is cleared and saved on every load, so the angry state lasts only until the
		// scene is loaded again; UpdateState picks IsAngry again only after a dialog sets the
		// flag.
		if (this.memoDialogState.GetBool("isAngry")) {
			memoDialogState.SetBool("isAngry", false);
			new StateSaveRequest(memoDialogState).Execute();
		}

		this.lamaDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Lama);
		this.anteaterDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Miereneter);
		this.sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
		this.mStone = GameObject.Find(MStonePath);
		this.storyNavParent = GameObject.Find(StoryNavParentPath).transform;

		// The body child gets an ActorHighlight if it lacks one, because SetActorHighlight toggles
		// the highlight on both the root and the body.
		this.body = this.gameObject.FindChild(MemoBodyName);
		if(this.body != null && body.GetComponent<ActorHighlight>() == null) {
			this.body.AddComponent<ActorHighlight>();
		}

		this.memoStartSpawn = storyNavParent.Find(MemoStartSpawn);
		this.memoAtMouses = storyNavParent.Find(MemoAtMousesSpawn);
		this.memoAtMousesLookDirection = storyNavParent.Find(MemoAtMousesLookDirection);
		this.memoGatekeeperSpawn = storyNavParent.Find(MemoGatekeeperSpawn);

		// Order matters: the waypoints must be set before UpdateState may call StartTraversal, and
		// the spawn transforms must be found before SetMemoLocation uses them.
		SetupInitalRoaming();
		SetMemoLocation();
		SetMemoColor();
		SetMemoDialogPortrait();
		SetMemoMouseShoes();
		SetMemoMouses(false);
		SetMStoneHighlight();

		// The state is computed from saved data before the listeners are added; from then on
		// dialog and quest messages keep it in sync.
		UpdateState();
		EnableListeners();
	}

	/// <summary>
	/// Reuses the prefab's WaypointFollower if present; a newly added one is kept from starting by
	/// itself, so traversal starts only from UpdateState or dialog outcomes.
	/// </summary>
	private void SetupInitalRoaming() {
		this.waypointFollower = GetComponent<WaypointFollower>();

		if (this.waypointFollower == null) {
			this.waypointFollower = this.gameObject.AddComponent<WaypointFollower>();
			//Make sure it doesn't start with roaming
			this.waypointFollower.traverseOnStart = false;
		}

		// Replaces whatever waypoints the follower had with the three roaming destinations.
		this.waypointFollower.Waypoints =
				Enumerable.Range(0, NbRoamingDestinations)
					.Select(i =>  this.storyNavParent.Find(MemoRoamingDestinationPrefix + i))
						.ToArray();
	}

	

	/// <summary>
	/// The item target is refreshed first, even during a walk; the early return then keeps quest
	/// messages raised mid-walk from overriding a walking state, which must finish through
	/// OnStoppedMoving.
	/// </summary>
	private void UpdateState() {
		SetUseIcon();
		if (myState == MyStates.WalkingToMouses || myState == MyStates.WalkingToCalmPosition || myState == MyStates.WalkingToStone) {
			return;
		}

		DialogManager dm = GameController.Story.DialogMan;
		QuestManager qm = GameController.Story.QuestMan;

		bool mStoneQuestIsActive = qm.IsActive(QuestId.DA4_MemoMysteryStone);
		bool mStoneQuestIsSolved = qm.IsCompleted(QuestId.DA4_MemoMysteryStone);
		bool memoCalmed = qm.IsCompleted(QuestId.DA4_MemoCamouflage);
		bool mouseFreeRoadIsCompleted = qm.IsCompleted(QuestId.DA4_MouseFreeRoad);

		bool isAngry = dm.GetDialogState(DialogNames.DA4_MemoOlifant).GetBool("isAngry");
		bool gatekeeper = dm.GetDialogState(DialogNames.DA4_MemoOlifant).GetBool("gatekeeper");
		bool owlsHint = dm.GetDialogState(DialogNames.DA4_MemoOlifant).GetBool("owlsHint");

		bool condorFinished = dm.IsDialogFinished(DialogNames.DA4_Condor);
		
		// The first matching branch wins. Example: with the gatekeeper flag set in act 4, the
		// state is IsGatekeeper even if isAngry is also true; with the mouse road completed and
		// the stone quest unsolved, it is ScaredOfMouses.
		if (GameController.Story.CurrentAct > ActTypes.Act4) {
			this.SetState(MyStates.MemoStoryFinished);
		} else if (gatekeeper)	{
			this.SetState(MyStates.IsGatekeeper);
		} else if (!condorFinished && !owlsHint) {
			this.SetState(MyStates.NoInteraction);
		} else if (isAngry) {
			this.SetState(MyStates.IsAngry);
		}  else if (mStoneQuestIsSolved) {
			this.SetState(MyStates.Oneliners);
		}  else if (mouseFreeRoadIsCompleted && !mStoneQuestIsSolved) {
			this.SetState(MyStates.ScaredOfMouses);
		} else if (memoCalmed && !mStoneQuestIsActive) {
			this.SetState(MyStates.MemoCalm);
		} else {
			this.SetState(MyStates.InDialog);
		}

		// Roaming resumes whenever the camouflage quest is not completed; once it is completed,
		// this method no longer restarts the follower.
		if (!memoCalmed) {
			this.waypointFollower.StartTraversal();
		}

		// The stone's highlight follows the same quest data, so it is refreshed on every update.
		SetMStoneHighlight();
	}

	/// <summary>
	/// Turns off the highlight on both the body as extra NPC.
	/// </summary>
	private void SetActorHighlight() {
		ActorHighlight actorNPC = this.gameObject.GetComponent<ActorHighlight>();
		ActorHighlight actorBody = this.body.GetComponent<ActorHighlight>();
		bool highlighted = false;

		actorNPC.enabled = highlighted;
		actorBody.enabled = highlighted;
	}

	/// <summary>
	/// Sets the highlight on both the body as extra NPC.
	/// </summary>
	private void SetActorHighlight(bool enabled) {
		ActorHighlight actorNPC = GetComponent<ActorHighlight>();
		ActorHighlight actorBody = this.body.GetComponent<ActorHighlight>();

		actorNPC.enabled = enabled;
		actorBody.enabled = enabled;
	}

	/// <summary>
	/// The first matching case wins: slippers flag with fewer than two shoes given offers the
	/// shoes; otherwise active camouflage and mice quests without the camouflage dialog finished
	/// offer the green bucket; otherwise an active gift quest without beans given offers the sugar
	/// beans; otherwise no target is created.
	/// </summary>
	private void SetUseIcon() {
		DialogManager dm = GameController.Story.DialogMan;
		QuestManager qm = GameController.Story.QuestMan;

		bool memoCamouQuestStarted = qm.IsActive(QuestId.DA4_MemoCamouflage);
		bool helpMousesQuestStarted = qm.IsActive(QuestId.DA4_HelpWithMouses);
		bool birthDayGiftQuestStarted = qm.IsActive(QuestId.DA4_BirthGift);

		bool memoReceivedSugarbeansBefore = memoDialogState.GetBool("memoReceivedSugarBeans");
		bool usedWBucketPaintIcon = dm.IsDialogFinished(DialogNames.DA4_OlifantUseIconCamou);

		bool memoOnSlippers = dm.GetDialogState(DialogNames.DA4_MemoOlifant).GetBool("slippers");
		var amountOfMouseShoesKnowing = dm.GetDialogState(DialogNames.DA4_MemoOlifant).GetNumber("amountOfMouseShoesGiven");

		// Unity destroys the component at the end of the frame; the field is cleared right away so
		// a new target can be added at once.
		if (this.itemTarget != null) {
			UnityEngine.Object.Destroy(this.itemTarget);
			this.itemTarget = null;
		}
		if (memoOnSlippers && amountOfMouseShoesKnowing < 2) {
			CreateTarget(ActorId.MouseShoes);
		} else if (memoCamouQuestStarted && helpMousesQuestStarted && !usedWBucketPaintIcon) {
			CreateTarget(ActorId.BucketGreen);
		} else if (birthDayGiftQuestStarted && !memoReceivedSugarbeansBefore) {
			CreateTarget(ActorId.SugarBeans);
		} 
	}

	private void CreateTarget(ActorId requestedActor) {
		this.itemTarget = this.gameObject.AddComponent<BackpackItemTarget>();
		this.itemTarget.showIconDistance = ShowIconDistance;

		// Searches only direct children of this transform; First throws if no child has that name.
		Transform useTarget = this.transform.Cast<Transform>().First(t => t.name == MemoUseTargetName);
		this.itemTarget.Init(useTarget, requestedActor);
	}

	/// <summary>
	/// Entering the current state again does nothing; otherwise each case sets the highlight and,
	/// for walking states, starts the movement.
	/// </summary>
	private void SetState(MyStates state) {
		if (state == myState) {
			return;
		}

		myState = state;
		switch (state) {
			case MyStates.NoInteraction:
				SetActorHighlight(false);
				break;
			case MyStates.InDialog:
				SetActorHighlight(true);
				break;
			case MyStates.IsAngry:
				SetActorHighlight(false);
				break;
			case MyStates.MemoCalm:
				// Highlighted only once the stone quest has been assigned.
				if (GameController.Story.QuestMan.IsAssigned(QuestId.DA4_MemoMysteryStone)) {
					SetActorHighlight(true);
				} else {
					SetActorHighlight(false);
				}
				break;
			case MyStates.WalkingToCalmPosition:
				SetActorHighlight(false);
				// Waypoint traversal is stopped before the direct walk so the follower does not
				// steer against it; when OnStoppedMoving arrives, the state becomes MemoCalm.
				this.waypointFollower.StopTraversal(true);
				this.gameObject.GetComponent<NPCController>().WalkTo(this.memoStartSpawn.position);
				break;
			case MyStates.WalkingToMouses:
				SetActorHighlight(false);
				this.gameObject.GetComponent<NPCController>().WalkTo(this.memoAtMouses.position);
				break;
			case MyStates.ScaredOfMouses: 
				SetActorHighlight(true);

				//Rotate towards direction

				Vector3 direction = (this.memoAtMousesLookDirection.position - this.gameObject.transform.position).normalized;
				Quaternion lookRotation = Quaternion.LookRotation(direction);

				iTween.RotateTo(this.gameObject, iTween.Hash(iTweenX.rotation, lookRotation.eulerAngles, iTweenX.time, 2f));

				//Play afraid animation

				this.GetComponent<Animator>().SetTrigger("AfraidOfMice");
				break;
			case MyStates.WalkingToStone:
				SetActorHighlight(false);
				SetMemoMouses(true);
				// The five trip points are walked in fixed order without looping, so traversal
				// ends at MemoTrip4, where OnStoppedMoving makes the NPC a gatekeeper.
				this.waypointFollower.Waypoints =
					Enumerable.Range(0, NbMemoTripDestinations)
						.Select(i => this.storyNavParent.Find(MemoTripDestinationsPrefix + i))
						.ToArray();
				this.waypointFollower.loop = false;
				this.waypointFollower.RandomOrder = false;
				this.waypointFollower.StartTraversal();
				break;
			case MyStates.IsGatekeeper:
				SetMemoMouses(true);
				// Highlighted only while monkey pictures are still missing, because only then does
				// a click open the dialog; with all pictures found, a click shows a one-liner.
				if (GotAllMonkeyPictures()) {
					SetActorHighlight(false);
				} else {
					SetActorHighlight(true);
				}
				break;
			case MyStates.MemoStoryFinished:
				SetMemoMouses(false);
				SetActorHighlight(false);
				break;
			case MyStates.Oneliners:
				SetActorHighlight(false);
				break;
		}
	}

	/// <summary>
	/// If Eshe uses an item on Memo.
	/// </summary>
	/// <param name="ipp">Ipp.</param>
	void OnItemPicked(ItemPickedParams ipp) {
		// Kept so that OnDialogEnded can remove this item by its Id once the use-icon dialog ends
		// on its accept node.
		this.useIconPickResult = ipp;

		// Dispatches on the item's name; any other item is ignored.
		switch (ipp.pickedItem.Name) {
			case SugarBeansObjectName:
				QuestManager qm = GameController.Story.QuestMan;
				bool usedCamouInPreviousDialogs = qm.IsCompleted(QuestId.DA4_MemoCamouflage);
				// The beans are removed at pick time only if the camouflage quest is already
				// completed; otherwise they stay in the backpack.
				if(usedCamouInPreviousDialogs) {
					GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
				}

				DialogManager dm = GameController.Story.DialogMan;
				dm.StartDialog(DialogNames.DA4_OlifantUseIconSugar, this.dialogParams);
				break;
			case BucketGreenObjectName:
				// The portrait is switched before the dialog starts, because dialogParams is
				// handed to StartDialog.
				SetDialogPortrait(DialogPortraitCamouflage);
				GameController.Story.DialogMan.StartDialog(DialogNames.DA4_OlifantUseIconCamou, this.dialogParams);
				break;
			case MouseShoesObjectName:
				GameController.Story.DialogMan.StartDialog(DialogNames.DA4_OlifantUseIconPantoffels, this.dialogParams);
				break;
		}
	}

	/// <summary>
	/// Dialog ended event.
	/// </summary>
	/// <param name="args">Argument's for what happened during the dialog.</param>
	void OnDialogEnded(DialogMessageArgs args) {
		DialogManager dm = GameController.Story.DialogMan;
		QuestManager qm = GameController.Story.QuestMan;
		ActorManager am = GameController.Story.ActorMan;

		// Source MEMO:
		if (args.dialog == DialogNames.DA4_MemoOlifant) {
			if (args.node == ToldLamaSecretNode) {
				this.lamaDialogState.SetBool("isAngry", true);
				args.ssr.Add(this.lamaDialogState);
			}
			if (args.node == ToldAnteaterSecretNode) {
				this.anteaterDialogState.SetBool("isAngry", true);
				args.ssr.Add(this.anteaterDialogState);
			}

			//Listen to owls hint
			if (args.node == SugarOwlsNodeOne || args.node == SugarOwlsNodeTwo) {
				SetActorHighlight(false);
				memoDialogState.SetBool("SugarOwls", true);
				args.ssr.Add(memoDialogState);
			}

			//Activate camou quest here
			if (args.node == MemoToldSecretNodeOne || args.node == MemoToldSecretNodeTwo) {
				SetActorHighlight(false);
				qm.AssignQuest(QuestId.DA4_HelpWithMouses, args.ssr);

				// The quest-giver icon at the nav point is replaced by a quest-target icon, and
				// the HasQuestNavIcon check keeps a second icon from being added.
				this.sceneState.RemoveQuestNavIcon(QuestId.DA4_HelpWithMouses, QuestNavInfo.QuestIconType.QuestGiver, MemoRunningNavPoint);
				if(!sceneState.HasQuestNavIcon(QuestId.DA4_HelpWithMouses)) {
					this.sceneState.AddQuestNavIcon(QuestId.DA4_HelpWithMouses, QuestNavInfo.QuestIconType.QuestTarget, MemoRunningNavPoint);
				}

				args.ssr.Add(sceneState);
				this.memoDialogState.SetBool("toldSecret", true);
				args.ssr.Add(this.memoDialogState);
			}

			if (args.node == ActivateMouseFreeRoadNodeOne || args.node == ActivateMouseFreeRoadNodeTwo) {
				SetActorHighlight(false);

				qm.AssignQuest(QuestId.DA4_MouseFreeRoad, args.ssr);
				this.sceneState.RemoveQuestNavIcon(QuestId.DA4_MouseFreeRoad, QuestNavInfo.QuestIconType.QuestGiver, MemoNavPoint);
				if(!sceneState.HasQuestNavIcon(QuestId.DA4_MouseFreeRoad)) {
					this.sceneState.AddQuestNavIcon(QuestId.DA4_MouseFreeRoad, QuestNavInfo.QuestIconType.QuestTarget, MemoNavPoint);
				}
				args.ssr.Add(this.sceneState);
			}

			if (args.node == MouseShoesNode) {
				SetActorHighlight(false);
			}
		}

		//Source MEMO: + Target SUGAR BEANS:
		if (args.dialog == DialogNames.DA4_OlifantUseIconSugar && args.node == MemoAcceptsSugarBeansNode) {
			qm.CompleteCondition(QuestId.DA4_BirthGift, "memo", args.ssr);
			this.memoDialogState.SetBool("memoReceivedSugarBeans", true);
			args.ssr.Add(this.memoDialogState);

			Actor sugarBeansList = am.FindActorByName("SugarReceiversList");
			ActorState.EnsureItemOnChecklist(sugarBeansList, "memo", args.ssr);

			this.sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, MemoNavPoint);
			args.ssr.Add(this.sceneState);
		}

		//Source MEMO: + Target BUCKET GREEN:
		if (args.dialog == DialogNames.DA4_OlifantUseIconCamou && args.node == MemoAcceptsCamouPaintNode) {	
			//Change it after the camou quest was solved because you could re-do the quest without removing the nav points
			this.sceneState.RemoveQuestNavIcon(QuestId.DA4_HelpWithMouses, QuestNavInfo.QuestIconType.QuestTarget, MemoRunningNavPoint);
			this.sceneState.RemoveQuestNavIcon(QuestId.DA4_MemoCamouflage, QuestNavInfo.QuestIconType.QuestTarget, MemoRunningNavPoint);
			args.ssr.Add(this.sceneState);

			// Removes the item picked in OnItemPicked, using the Id stored there.
			GameController.Story.BackPack.Remove(this.useIconPickResult.pickedItem.Id, args.ssr);
			
			this.gameObject.GetComponent<ChangeMemoSkin>().SetCamouflage();

			// Conditions are completed only for quests that are not completed yet.
			if (!qm.IsCompleted(QuestId.DA4_MemoCamouflage)) {
				qm.CompleteCondition(QuestId.DA4_MemoCamouflage, "cantseememo", args.ssr);
			}

			if (!qm.IsCompleted(QuestId.DA4_HelpWithMouses)) {
				qm.CompleteCondition(QuestId.DA4_HelpWithMouses, "helpedmouses", args.ssr);
			}

			// The switch to WalkingToCalmPosition right after stops traversal again and sends the
			// NPC straight to its start spawn.
			this.waypointFollower.StartTraversal();
			SetState(MyStates.WalkingToCalmPosition);
		}

		//Source MEMO: + Target MOUSE SHOES
		if (args.dialog == DialogNames.DA4_OlifantUseIconPantoffels && args.node == MemoAcceptsMouseShoesNode) {
			// Example: a stored 0 becomes 1, which shows the front shoes and leaves the state as
			// is; a stored 1 becomes 2, which removes the nav icon, completes the quest, shows all
			// shoes and starts the walk to the mice.
			double amountOfMouseShoesGiven = dm.GetDialogState(DialogNames.DA4_MemoOlifant).GetNumber("amountOfMouseShoesGiven");
			double newAmountOfMouseShoesGiven = amountOfMouseShoesGiven + 1;

			//Set new amount
			memoDialogState.SetNumber("amountOfMouseShoesGiven", newAmountOfMouseShoesGiven);
			args.ssr.Add(memoDialogState);

			GameController.Story.BackPack.Remove(this.useIconPickResult.pickedItem.Id, args.ssr);

			if (newAmountOfMouseShoesGiven == TotalAmountOfMouseShoes) {
				//Last mouse shoes
				this.sceneState.RemoveQuestNavIcon(QuestId.DA4_MouseFreeRoad, QuestNavInfo.QuestIconType.QuestTarget, MemoNavPoint);

				if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MouseFreeRoad)) {
					GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_MouseFreeRoad, "hidedmouses", args.ssr);
				}

				SetMemoMouseShoes();
				this.SetState(MyStates.WalkingToMouses);
			} else if (newAmountOfMouseShoesGiven == FirstAmountOfMouseShoes) {
				//First mouse shoes
				SetMemoMouseShoes();
			} 
		}

		// Source MEMO: 
		if (args.dialog == DialogNames.DA4_MemoOlifant && args.node == PeaceBetweenMemoAndMousesNode) {
			// The walk starts before the gatekeeper flag is saved. The UpdateState call at the end
			// returns early while walking, so IsGatekeeper is reached through OnStoppedMoving or,
			// on a later load, through the flag.
			this.SetState(MyStates.WalkingToStone);
			memoDialogState.SetBool("gatekeeper", true);
			args.ssr.Add(memoDialogState);
		}

		//Source OWLS:

		if (args.dialog == DialogNames.DA4_Uilen && args.node == toldMemoSecretNode) {
			// After the owls' secret node, the NPC is highlighted to draw the player back, but
			// only if the secret has not been told yet.
			if (!memoDialogState.GetBool("toldSecret")) {
				SetActorHighlight(true);
			}
		}

		// Runs after every dialog ending; the walking-state guard in UpdateState keeps a walk just
		// started above from being replaced.
		this.UpdateState();
	}

	/// <summary>
	/// The checks are separate ifs, but their state tests do not overlap, so a click gives at most
	/// one response; walking states give none.
	/// </summary>
	protected override void OnClickInRange() {
		if (!this.PlayerIsInRange) {
			return;
		}

		if (this.myState == MyStates.InDialog || this.myState == MyStates.IsAngry || this.myState == MyStates.ScaredOfMouses ||
			(this.myState == MyStates.MemoCalm && GameController.Story.QuestMan.IsActive(QuestId.DA4_MemoMysteryStone))) {
			GameController.Story.DialogMan.StartDialog(DialogNames.DA4_MemoOlifant, this.dialogParams);
		}

		if (this.myState == MyStates.IsGatekeeper && !GotAllMonkeyPictures()) {
			GameController.Story.DialogMan.StartDialog(DialogNames.DA4_MemoOlifant, this.dialogParams);
		}

		if (myState == MyStates.Oneliners || this.myState == MyStates.MemoStoryFinished ||
			(this.myState == MyStates.MemoCalm && !GameController.Story.QuestMan.IsAssigned(QuestId.DA4_MemoMysteryStone)) ||
			(this.myState == MyStates.IsGatekeeper && GotAllMonkeyPictures())) {

			// Existing balloons are removed first so one-liners do not stack.
			UGUIBalloonController.RemoveBalloons(this.gameObject);
			UIController.Instance.ShowOnelinerBalloon(new BalloonParams(this.gameObject, MemoOneliners.NextSentence, OnelinerAnchorName));
		}

		if (this.myState == MyStates.NoInteraction) {
			UGUIBalloonController.RemoveBalloons(this.gameObject);
			UIController.Instance.ShowOnelinerBalloon(new BalloonParams(this.gameObject, MemoNoInteractionOneliners.NextSentence, OnelinerAnchorName));
		}
	}

	private void StartDialog(bool start) {
		GameController.Story.DialogMan.StartDialog(DialogNames.DA4_MemoOlifant, this.dialogParams);
	}

	/// <summary>
	/// Sees if all monkey pictures in the temple are found.
	/// It will show Eshe here are no more monkeys and she should look further.
	/// </summary>
	/// <returns><c>true</c>, if all three pictures are acquired, <c>false</c> otherwise.</returns>
	private bool GotAllMonkeyPictures() {
		QuestManager qm = GameController.Story.QuestMan;

		Quest findMonkeyQuest = qm.GetQuest(QuestId.DA1_FindMonkeyPicture);
		// True only if conditions part7, part8 and part9 of the act-1 monkey picture quest are all
		// completed.
		return findMonkeyQuest.HasCompletedCondition("part7") && findMonkeyQuest.HasCompletedCondition("part8") && findMonkeyQuest.HasCompletedCondition("part9");
	}

	public void OnClickMStone(GameObject go) {
		// Measured from the stone, not from the NPC, so the player must stand near the stone
		// itself.
		if (Vector3.Distance(this.mStone.transform.position, GameController.Instance.Player.transform.position) > MStoneInteractionDistance) {
			return;
		}

		//Play oneliner and explain Eshe will find help
		if (myState != MyStates.WalkingToStone && myState != MyStates.IsGatekeeper) {
			PlayerOneliners.SpeakOneliner(TooHeavyOneliners.NextSentence, 2.5f, true);
		}
			
		// The stone quest is given once the ice quest is done and the stone quest is neither active
		// nor completed yet. All icon changes go into one save request, which is executed once.
		if (GameController.Story.QuestMan.IsCompleted(QuestId.DA4_IceBrown) && !GameController.Story.QuestMan.IsActive(QuestId.DA4_MemoMysteryStone) && !GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MemoMysteryStone)) {
			StateSaveRequest ssr = new StateSaveRequest(this.sceneState);
			GameController.Story.QuestMan.AssignQuest(QuestId.DA4_MemoMysteryStone, ssr);

			this.sceneState.RemoveQuestNavIcon(QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestGiver, MStoneNavPoint);
			if(!sceneState.HasQuestNavIcon(QuestId.DA4_MemoMysteryStone)) {
				this.sceneState.AddQuestNavIcon(QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestTarget, MStoneNavPoint);
			}

			// The mouse-free-road quest-giver icon is placed at the NPC's nav point in the same
			// save as the stone quest.
			if(!sceneState.HasQuestNavIcon(QuestId.DA4_MouseFreeRoad)) {
				this.sceneState.AddQuestNavIcon(QuestId.DA4_MouseFreeRoad, QuestNavInfo.QuestIconType.QuestGiver, MemoNavPoint);
			}

			ssr.Execute();
		}

		// Refreshes the state and the stone highlight after a possible quest assignment.
		this.UpdateState();
	}

	/// <summary>
	/// Picks the spawn from save data: with the gatekeeper flag in act 4 or earlier, the gate
	/// spawn; else with the mouse road completed, at the mice; else the start spawn. After act 4
	/// the flag is skipped.
	/// </summary>
	private void SetMemoLocation() {
		QuestManager qm = GameController.Story.QuestMan;
		if (memoDialogState.GetBool("gatekeeper") && GameController.Story.CurrentAct <= ActTypes.Act4) {
			this.gameObject.transform.position = this.memoGatekeeperSpawn.position;
		} else if (qm.IsCompleted(QuestId.DA4_MouseFreeRoad)) {
			this.gameObject.transform.position = this.memoAtMouses.position;
		} else {
			this.gameObject.transform.position = this.memoStartSpawn.position;
		}
	}

	private void SetMemoDialogPortrait() {
		DialogManager dm = GameController.Story.DialogMan;
		if (dm.IsDialogFinished(DialogNames.DA4_OlifantUseIconCamou)) {
			SetDialogPortrait(DialogPortraitCamouflage);
		} else {
			SetDialogPortrait(DialogPortraitDefault);
		}
	}

	/// <summary>
	/// sets the Memo dialog portrait to the camouflage or default one
	/// </summary>
	private void SetDialogPortrait(string type) {
		ChangeMemoDialogPortrait memoPortrait = this.GetComponent<ChangeMemoDialogPortrait>();
		// dialogParams is replaced with the dictionary from ChangeMemoDialogPortrait; any type
		// other than the camouflage name gives the default portrait.
		this.dialogParams = type.Equals(DialogPortraitCamouflage) ? memoPortrait.GetCamouflagePortrait() : memoPortrait.GetDefaultPortrait();
	}

	private void SetMemoMouseShoes() {
		// Maps the stored count to visuals: 0 hides all shoes, 1 shows only the front pair, 2
		// shows all; any other value only logs.
		double amountOfMouseShoesGiven = this.memoDialogState.GetNumber("amountOfMouseShoesGiven");

		if (amountOfMouseShoesGiven == 0) {
			this.GetComponent<ChangeMemoMouseShoes>().SetAllMouseShoesVisible(false);
		} else if (amountOfMouseShoesGiven == 1) {
			this.GetComponent<ChangeMemoMouseShoes>().SetMouseShoesFrontVisible(true);
			this.GetComponent<ChangeMemoMouseShoes>().SetMouseShoesBackVisible(false);
		} else if (amountOfMouseShoesGiven == 2) {
			this.GetComponent<ChangeMemoMouseShoes>().SetAllMouseShoesVisible(true);
		} else {
			Debug.Log("Should never come here!");
		}
	}

	/// <summary>
	/// Sets if the mouses should be visible
	/// </summary>
	/// <param name="visible">whem true, the mouses are visable</param>
	private void SetMemoMouses(bool visible) {
		ChangeMemoMouses changeMemoMouses = this.GetComponent<ChangeMemoMouses>();
		changeMemoMouses.SetMousesVisible(visible);
	}

	/// <summary>
	/// Uses the same test as the portrait, so skin and portrait match after a load.
	/// </summary>
	private void SetMemoColor() {
		DialogManager dm = GameController.Story.DialogMan;
		if (dm.IsDialogFinished(DialogNames.DA4_OlifantUseIconCamou)) {
			this.gameObject.GetComponent<ChangeMemoSkin>().SetCamouflage();
		} else {
			this.gameObject.GetComponent<ChangeMemoSkin>().SetDefault();
		}
	}

	/// <summary>
	/// Each walking state maps to its resting state; none of the resting states match a later
	/// check, so one call makes at most one transition.
	/// </summary>
	private void OnStoppedMoving() {
		if (this.myState == MyStates.WalkingToCalmPosition) {
			SetState(MyStates.MemoCalm);
		}
		if (this.myState == MyStates.WalkingToMouses) {
			SetState(MyStates.ScaredOfMouses);
		}
		if (this.myState == MyStates.WalkingToStone) {
			this.SetState(MyStates.IsGatekeeper);
		}
	}

	/// <summary>
	/// The stone is highlighted only after the ice quest is completed and before the stone quest is
	/// completed; its highlight component is added if missing.
	/// </summary>
	private void SetMStoneHighlight() {
		if (this.mStone != null) {
			QuestManager qm = GameController.Story.QuestMan;
			bool icebrownQuestSolved = qm.IsCompleted(QuestId.DA4_IceBrown);
			bool mStoneQuestSolved = qm.IsCompleted(QuestId.DA4_MemoMysteryStone);

			ActorHighlight actor = this.mStone.GetComponent<ActorHighlight>();
			if (actor == null) {
				actor = this.mStone.AddComponent<ActorHighlight>();
			}

			if (icebrownQuestSolved && !mStoneQuestSolved) {
				actor.enabled = true;
			} else {
				actor.enabled = false;
			}
		}
	}

	/// <summary>
	/// Quest assigned, updated and completed messages all lead to UpdateState; backpack changes
	/// only refresh the gatekeeper highlight.
	/// </summary>
	private void EnableListeners(){
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
		Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
	}

	/// <summary>
	/// Removes the same handlers that EnableListeners added, so a disabled object stops reacting to
	/// messages.
	/// </summary>
	private void OnDisable(){
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
		Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
	}


	void OnBackpackChanged(){
		SetHighlight ();
	}

	/// <summary>
	/// Affects only the IsGatekeeper state and applies the same rule as SetState: highlighted while
	/// any of the three picture conditions is still open.
	/// </summary>
	void SetHighlight(){
		if (myState == MyStates.IsGatekeeper) {
			if (GotAllMonkeyPictures ()) {
				SetActorHighlight (false);
			} else {
				SetActorHighlight (true);
			}
		}
	}

	private void OnQuestUpdated(QuestMessageArgs args) {
		UpdateState();
	}
}
