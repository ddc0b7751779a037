/*
 * Drives one story actor through a chain of item hand-ins: it waits for the story state, rebuilds
 * its position, skin, portrait and blocking wall from which dialogs are finished, then listens for
 * dialog and quest messages. SetUseIcon decides which single backpack item may be given, and
 * OnItemPicked turns a pick into the matching use-icon dialog. OnDialogEnded then completes quest
 * conditions, moves nav icons and removes the item, queuing each change on the dialog's save
 * request. Once the paint dialog is finished, the wall opens and the actor walks to the happy
 * spawn, pausing one second whenever it stops.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(DialogPortraitContainer))]
[RequireComponent(typeof(NPCController))]
public class Act4_IcebearBehaviour : StoryBehaviour
{
	private static readonly float ShowIconDistance = 4f;
	private static readonly int EndOfHoneyDialNodeOne = 49;
	private static readonly int EndOfHoneyDialNodeTwo = 54;
	
	private static readonly string IceBearHappySpawnPath = "Story/Transforms/IceBearHappySpawn";
	private static readonly string IceBearSadSpawnPath = "Story/Transforms/IceBearSadSpawn";
	private static readonly string IceBearWallPath = "Story/StoryObjects/Wall";
	private static readonly string IceBearWallUnblocker = "Story/StoryObjects/WallUnblocker";
	private static readonly string IceBearNavPoint = "navpoint29";
	private static readonly string MStoneNavPoint = "navpoint47";
	
	/// <summary>
	/// Index 0 of the collection holds keys suffixed _01 to _05 and index 1 holds _02 to _05,
	/// because Range takes a start and a count; ShowOnelinerBalloon picks between them.
	/// </summary>
	private static readonly OnelinerCollection IceBearOneliners = new OnelinerCollection(
		Enumerable.Range(1, 5).Select(i => "oneliner_IjsbeerDroef_0" + i).ToArray(),
		Enumerable.Range(2, 4).Select(i => "oneliner_IjsbeerBlij_0" + i).ToArray());
	
	private const string SugarBeansObjectName = "SugarBeans";
	private const string HoneyObjectName = "HoneyPot";
	private const string BrownPaintObjectName = "BucketBrown";

	/// <summary>
	/// Persisted flags for the main dialog; fetched in InitializeBehaviour and later updated by
	/// OnDialogEnded.
	/// </summary>
	private DialogState icebearDialogState;
	private SceneState sceneState;

	private enum MyStates { Uninitialized, InDiag, Oneliners }
	private MyStates myState;
	
	private Dictionary<string, Texture2D> dialogParams;
	private int OneLinerIndex = 0;

	private GameObject wall;
	private GameObject wallUnblocker;
	private Transform icebearHappySpawn;
	private Transform icebearSadSpawn;
	private Transform[] roamDestinations;
	private int roamingIndex;
	/// <summary>
	/// A shuffled permutation of indices into roamDestinations; roamingIndex walks through it, and
	/// a new shuffle is drawn once it runs past the end.
	/// </summary>
	private int[] roamingOrder;
	
	private ItemPickedParams useIconItemPicked;
	private BackpackItemTarget _backpackItemTarget;

	private Vector3 CurrentRoamDestination
	{
		get
		{
			// A past-the-end index reshuffles and rewinds here. With one destination,
			// SetNextRoamingDestination moves the index from 0 to 1, and this getter then resets
			// it to 0, so the same point is returned each time.
			if(roamingIndex >= roamingOrder.Count())
			{
				roamingOrder = Enumerable.Range(0, roamDestinations.Count()).OrderBy(i => Random.value).ToArray();
				roamingIndex = 0;
			}
			return roamDestinations[roamingOrder[roamingIndex]].position;
		}
	}

	protected override void DoInit()
	{
		dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
		StartCoroutine(InitializeBehaviour());
	}

	private IEnumerator InitializeBehaviour()
	{
		// Polls once per frame, because the dialog, quest and scene managers read below are not
		// usable until the story is loaded and every actor has started.
		while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;	
		}
		
		icebearDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_IjsBeer);
		// The stored angry flag is cleared on every load and saved at once, so anger never carries
		// over between sessions.
		if(icebearDialogState.GetBool("isAngry"))
		{
			icebearDialogState.SetBool("isAngry", false);
			StateSaveRequest.SaveState(icebearDialogState);
		}
		
		sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
		animator = gameObject.GetComponent<Animator>();
		animator.SetTrigger("LieOnBack");
		// The Find calls must run before SetIcebearLocation and SetWall, which read these
		// references; a missing path leaves a null that those methods would dereference.
		wall = GameObject.Find(IceBearWallPath);
		wallUnblocker = GameObject.Find(IceBearWallUnblocker);
		icebearHappySpawn = GameObject.Find(IceBearHappySpawnPath).transform;
		icebearSadSpawn = GameObject.Find(IceBearSadSpawnPath).transform;
		wall.gameObject.SetActive(false);
		SetIcebearLocation();
		SetIcebearColor();
		SetIcebearDialogPortrait();
		SetWall();
		
		// Listeners are attached only after the state has been built, so messages sent during the
		// wait are not handled. OnDisable detaches them.
		UpdateState();
		EnableListeners();
	}

	private void UpdateState()
	{
		QuestManager questMan = GameController.Story.QuestMan;
		bool isMoveQuestActive = questMan.IsActive(QuestId.DA4_MoveIcebear);
		bool isMoveQuestCompleted = questMan.IsCompleted(QuestId.DA4_MoveIcebear);

		// The main dialog is offered only while the move quest is in progress; before it is
		// assigned and after it completes, clicks give one-liners.
		if (isMoveQuestActive && !isMoveQuestCompleted)
		{
			SetState(MyStates.InDiag);
		}
		else
		{
			SetState(MyStates.Oneliners);
		}
		
		SetActorHighlight();
		SetUseIcon();
	}
	
	private void SetActorHighlight()
	{
		// The highlight stays on while the main dialog is unfinished and the move quest is
		// assigned, and goes off once either condition fails.
		Actor.Highlighted = 
			!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_IjsBeer) &&
			GameController.Story.QuestMan.IsAssigned(QuestId.DA4_MoveIcebear);
	}

	private void SetUseIcon()
	{
		DialogManager dialogMan = GameController.Story.DialogMan;
		QuestManager questMan = GameController.Story.QuestMan;
		
		bool isBirthQuestActive = questMan.IsActive(QuestId.DA4_BirthGift);
		bool isMoveQuestActive = questMan.IsActive(QuestId.DA4_MoveIcebear);
		bool isHoneyQuestActive = questMan.IsActive(QuestId.DA4_HoneyForIcebear);
		bool isPaintQuestActive = questMan.IsActive(QuestId.DA4_IceBrown);

		bool isSugarUsed = dialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerSuikerUseIcon);
		bool isHoneyUsed = dialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerUseIconHoning);
		bool isPaintUsed = dialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerUseIconVerf);
		bool isIceBearTalkedTo = dialogMan.IsDialogFinished(DialogNames.DA4_IjsBeer);

		// Any existing target is dropped first, and the field is nulled so that InitTarget's null
		// check lets it add a fresh component for the newly chosen item.
		if (_backpackItemTarget != null) {
			Destroy(_backpackItemTarget);
			_backpackItemTarget = null;
		}

		// Only one item is offered, in priority order sugar, honey, paint. For example, with the
		// birth, move and honey quests all active and sugar not yet used, the sugar beans get the
		// icon. Honey and paint also require the main dialog to be finished.
		if (isBirthQuestActive && !isSugarUsed && isMoveQuestActive) {
			InitTarget(ActorId.SugarBeans);
		} else if (!isHoneyUsed && isHoneyQuestActive && isMoveQuestActive && isIceBearTalkedTo) {
			InitTarget(ActorId.HoneyPot);
		} else if (!isPaintUsed && isPaintQuestActive && isMoveQuestActive && isIceBearTalkedTo) {
			InitTarget(ActorId.BucketBrown);
		}
	}

	private void InitTarget(ActorId actorId)
	{
		if (_backpackItemTarget == null) {
			_backpackItemTarget = this.gameObject.AddComponent<BackpackItemTarget> ();
			_backpackItemTarget.showIconDistance = ShowIconDistance;
			_backpackItemTarget.Init (Info.UseIconAnchor, actorId);
		}
	}

	private void SetState(MyStates state)
	{
		// Only myState changes; OnClickInRange reads it to choose between the dialog and a
		// one-liner.
		if (state == myState) return;

		myState = state;
		switch (state)
		{
			case MyStates.InDiag: break;
			case MyStates.Oneliners: break;
		}
	}

	private void SetIcebearLocation()
	{
		// A finished paint dialog is the single persisted marker for the bear's final look;
		// location, color, portrait and wall all branch on it.
		if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerUseIconVerf))
		{
			gameObject.transform.position = icebearHappySpawn.position;
		}
		else
		{
			gameObject.transform.position = icebearSadSpawn.position;
			gameObject.transform.rotation = icebearSadSpawn.rotation;
		}
	}

	private void SetIcebearColor()
	{
		if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerUseIconVerf))
		{
			gameObject.GetComponent<ChangeBearSkin>().SetBearBrown();
		}
		else
		{
			gameObject.GetComponent<ChangeBearSkin>().SetBearWhite();
		}
	}

	private void SetIcebearDialogPortrait()
	{
		if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerUseIconVerf))
		{
			SetDialogPortrait("brown");
		}
		else
		{
			SetDialogPortrait("white");
		}
	}
	
	/// <summary>
	/// Any value other than "brown" gives the white portrait. The result replaces the dictionary
	/// read in DoInit, and that dictionary is passed to every StartDialog call.
	/// </summary>
	private void SetDialogPortrait(string type)
	{
		if (type.Equals("brown"))
		{
			dialogParams = GetComponent<ChangeBearDialogPortrait>().GetBrownPortrait();	
		}
		else
		{
			dialogParams = GetComponent<ChangeBearDialogPortrait>().GetWhitePortrait();
		}
	}

	private void SetWall()
	{
		if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerUseIconVerf))
		{
			wall.gameObject.SetActive(false);
			// Besides hiding the wall, the pathfinding graph is re-evaluated over the unblocker's
			// area, so agents can route through where the wall stood.
			wallUnblocker.GetComponent<Pathfinding.GraphUpdateScene>().Apply();
		}
		else
		{
			wall.gameObject.SetActive(true);
		}
	}

	private void OnItemPicked(ItemPickedParams pickResult)
	{
		// The pick is kept because OnDialogEnded needs the item's Id to remove it from the
		// backpack after the dialog closes.
		useIconItemPicked = pickResult;
		OnGaveUseIconItemToIceBear(pickResult);
	}
	
	private void OnGaveUseIconItemToIceBear( ItemPickedParams pickResult)
	{
		switch (pickResult.pickedItem.Name)
		{
			case SugarBeansObjectName:	
				GameController.Story.DialogMan.StartDialog(DialogNames.DA4_IjsbeerSuikerUseIcon, dialogParams);	
				break;
			case HoneyObjectName:		
				GameController.Story.DialogMan.StartDialog(DialogNames.DA4_IjsbeerUseIconHoning, dialogParams);	
				break;
			case BrownPaintObjectName:	
				// The portrait is switched before the dialog starts, so the paint dialog already
				// shows the brown portrait.
				SetDialogPortrait("brown");
				GameController.Story.DialogMan.StartDialog(DialogNames.DA4_IjsbeerUseIconVerf, dialogParams);	
				break;
		}
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		QuestManager questMan = GameController.Story.QuestMan;
		ActorManager actorMan = GameController.Story.ActorMan;
		
		if(args.dialog == DialogNames.DA4_IjsbeerUseIconHoning)
		{
			// Only these two end nodes count as a successful hand-in. The dialog ending on any
			// other node leaves the quests, icons and backpack untouched, though UpdateState still
			// runs.
			if(args.node == EndOfHoneyDialNodeOne || args.node == EndOfHoneyDialNodeTwo)
			{
				icebearDialogState.SetBool("toldSecret", true);
				// Each changed state is added to the dialog's save request so that all of them are
				// persisted together.
				args.ssr.Add(icebearDialogState);

				if(!questMan.IsCompleted(QuestId.DA4_HoneyForIcebear))
				{
					questMan.CompleteCondition(QuestId.DA4_HoneyForIcebear, "gaveHoney", args.ssr);
				}
				sceneState.RemoveQuestNavIcon(QuestId.DA4_HoneyForIcebear, QuestNavInfo.QuestIconType.QuestTarget, IceBearNavPoint);

				questMan.AssignQuest(QuestId.DA4_IceBrown, args.ssr);
				// The icon is added only when absent, so replaying the honey dialog does not
				// create duplicate nav icons.
				if (!sceneState.HasQuestNavIcon(QuestId.DA4_IceBrown))
				{
					sceneState.AddQuestNavIcon(QuestId.DA4_IceBrown, QuestNavInfo.QuestIconType.QuestTarget, IceBearNavPoint);
				}
				
				args.ssr.Add(sceneState);
				GameController.Story.BackPack.Remove(useIconItemPicked.pickedItem.Id, args.ssr);
			}
		}
		else if(args.dialog == DialogNames.DA4_IjsbeerUseIconVerf)
		{
			if (!questMan.IsCompleted(QuestId.DA4_IceBrown))
			{
				questMan.CompleteCondition (QuestId.DA4_IceBrown, "paintedicebrown", args.ssr);
			}

			if (!questMan.IsCompleted(QuestId.DA4_MoveIcebear))
			{
				questMan.CompleteCondition (QuestId.DA4_MoveIcebear, "movedicebear", args.ssr);
			}

			sceneState.RemoveQuestNavIcon (QuestId.DA4_IceBrown, QuestNavInfo.QuestIconType.QuestTarget, IceBearNavPoint);
			sceneState.RemoveQuestNavIcon (QuestId.DA4_MoveIcebear, QuestNavInfo.QuestIconType.QuestTarget, IceBearNavPoint);
			if (!sceneState.HasQuestNavIcon (QuestId.DA4_MemoMysteryStone)) {
				sceneState.AddQuestNavIcon (QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestGiver, MStoneNavPoint);
			}
			args.ssr.Add(sceneState);
			GameController.Story.BackPack.Remove(useIconItemPicked.pickedItem.Id, args.ssr);
			gameObject.GetComponent<ChangeBearSkin>().SetBearBrown();
			SetWall();
			// The roam list is reduced to the happy spawn alone. SetNextRoamingDestination moves
			// the index from 0 to 1, the getter rewinds it to 0, and the bear walks to that spawn.
			roamingIndex = 0;
			roamDestinations = new Transform[]{icebearHappySpawn};
			roamingOrder = Enumerable.Range(0, roamDestinations.Count()).OrderBy(i => Random.value).ToArray();
			
			SetNextRoamingDestination();
			gameObject.GetComponent<NPCController>().WalkTo(CurrentRoamDestination);
		}
		else if(args.dialog == DialogNames.DA4_IjsbeerSuikerUseIcon)
		{
			questMan.CompleteCondition(QuestId.DA4_BirthGift, "icebear", args.ssr);
			
			Actor checklist = actorMan.FindActorByName("SugarReceiversList");
			ActorState.EnsureItemOnChecklist(checklist, "ijsbeer", args.ssr);
			
			sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, IceBearNavPoint);
			args.ssr.Add(sceneState);
			GameController.Story.BackPack.Remove(useIconItemPicked.pickedItem.Id, args.ssr);
		}
		
		// Runs after every dialog, not just these three, so the highlight and the offered item
		// always reflect the latest quest and dialog state.
		UpdateState();
	}
	
	private void SetNextRoamingDestination()
	{
		roamingIndex++;	if(roamingIndex >= roamingOrder.Length)
		{	
			roamingOrder = Enumerable.Range(0, roamDestinations.Count()).OrderBy(i => Random.value).ToArray();
		}
	}

	private void OnStoppedMoving()
	{
		StartCoroutine(PauseAndWalk());
	}

	private IEnumerator PauseAndWalk()
	{
		// After a one-second pause the next roam destination is taken. With the single happy
		// spawn, the bear keeps walking back to the same point.
		yield return new WaitForSeconds(1);
		SetNextRoamingDestination();
		gameObject.GetComponent<NPCController>().WalkTo(CurrentRoamDestination);
	}
	
	protected override void OnClickInRange()
	{
		if (myState == MyStates.InDiag)
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.DA4_IjsBeer, dialogParams);
		}

		if (myState == MyStates.Oneliners)
		{
			ShowOnelinerBalloon();
		}
	}

	private void ShowOnelinerBalloon()
	{
		UGUIBalloonController.RemoveBalloons(gameObject);
		// Index 1 (the second set) is used once the paint dialog is finished; otherwise index 0.
		OneLinerIndex = GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_IjsbeerUseIconVerf) ? 1 : 0;
		UIController.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, IceBearOneliners.GetSentence(OneLinerIndex), Info.balloonAnchorName));
	}
	
	private void EnableListeners()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		UpdateState();
	}
}
