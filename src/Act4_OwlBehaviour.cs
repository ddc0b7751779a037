/*
 * Runs a sleeping owl that the player wakes by clicking an alarm clock. Initialization waits until
 * story state and actors are loaded, then forces the owl asleep and sets several story flags.
 * While the owl is awake, a click within range starts its dialog, and handing it an item starts a
 * gift dialog. When a dialog ends, the code assigns quests, sets flags and records the gift, then
 * puts the owl back to sleep. Each handler finishes in UpdateState, which derives the highlight
 * and use icon from the shared "sleeping" flag and the quest state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(DialogPortraitContainer))]
public class Act4_OwlBehaviour : MonoBehaviour, IPointerClickHandler
{

	/// <summary>
	/// Set once in InitializeBehaviour. Later handlers change this same object and add it to save
	/// requests, so it stays null until the story has loaded.
	/// </summary>
	private DialogState owlDialogState;
	private SceneState sceneState;

	private readonly static float InteractionDistance = 3f;
	private readonly static float ShowIconDistance = 4f;
	/// <summary>
	/// Seconds the owl stays awake after the clock rings, unless a click on the owl or a gift stops
	/// the timer first.
	/// </summary>
	private readonly static float EnableSleepModeInterval = 30f;
	/// <summary>
	/// Delay between startle triggers, so the owls react in sequence. With three entries in owls,
	/// the last one is triggered at 3 × 0.15 = 0.45 s.
	/// </summary>
	private readonly static float StartledAnimDuration = 0.15f;

	private readonly static int SugarBeansObjectId = 255;

	/// <summary>
	/// Node ids of the DA4_Uilen dialog. OnDialogEnded compares them with args.node to choose the
	/// side effects for the node a dialog ended on.
	/// </summary>
	private readonly static int ExitNode = 13;
	private readonly static int MiniscopeQuestNode = 40;
	private readonly static int EndOfIntroNodeOne = 30;
	private readonly static int EndOfIntroNodeTwo = 67;
	private readonly static int toldMemoSecretNode = 46;
	private readonly static int EndOfHoneyNode = 56;
	private readonly static int MoveMStoneQuestNode = 73;

	private readonly static string OwlName = "OwlLeader";
	private readonly static string OwlUseTargetName = "OwlUseTarget";
	private readonly static string MemoRunningNavPoint = "navpoint12";
	private readonly static string OwlNavPoint = "navpoint30";

	/// <summary>
	/// Builds five keys, with suffixes 0 to 4.
	/// </summary>
	private readonly static OnelinerCollection OwlOneliners =
		new OnelinerCollection((from i in Enumerable.Range(0, 5) select "oneliner_OwlTwoA2_" + i).ToArray());

	/// <summary>
	/// Uninitialized matches neither real state, so the first SetState call always applies.
	/// </summary>
	private MyStates myState = MyStates.Uninitialized;
	private enum MyStates { Uninitialized, Sleeping, InDiag }

	private string[] startledAnims = { "Startled1", "Startled2" };
	private string[] sleepingAnims = { "IdleSleeping1", "IdleSleeping2" };
	private string[] halfAwakeAnims = { "IdleHalfAwake1", "IdleHalfAwake2" };

	/// <summary>
	/// Kept from the pick so OnDialogEnded can remove that item from the backpack once the gift
	/// dialog ends.
	/// </summary>
	private ItemPickedParams useIconPickResult;

	public GameObject alarmClock;
	public GameObject[] owls;
	/// <summary>
	/// True while EnableSleepModeAfterInterval is waiting. OnClickAlarmClock does nothing while it
	/// is set.
	/// </summary>
	private bool alarmClockIsWaiting;

	void Start()
	{
		// Start cannot rely on the story being loaded, so the setup runs as a coroutine that can
		// wait.
		StartCoroutine(InitializeBehaviour());
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}

	IEnumerator InitializeBehaviour()
	{
		// Polls once per frame until both the story state and the actors are ready.
		while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		// Collects every change made during setup so that one Execute call at the end persists
		// them together.
		var ssr = new StateSaveRequest();

		owlDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Uilen);

		// The flag is only written and queued when it is not already true, so each scene load
		// begins with the owl asleep without adding an unchanged state to the save.
		if (!owlDialogState.GetBool("sleeping"))
		{
			owlDialogState.SetBool("sleeping", true);
			ssr.Add(owlDialogState);
		}

		sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

		UpdateHintQuestMarker();
		SetAlarmClockHighlight(true);
		ForciblySetLoaders(ssr);

		UpdateState();
		ssr.Execute();
	}

	/// <summary>
	/// Shows the owl's DA4_MemoMysteryStone marker until that quest is active or completed, then
	/// removes it. The HasQuestNavIcon checks prevent adding or removing the marker twice.
	/// </summary>
	private void UpdateHintQuestMarker()
	{
		if (GameController.Story.QuestMan.IsActive(QuestId.DA4_MemoMysteryStone)
			|| GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MemoMysteryStone))
		{
			if (sceneState != null && sceneState.HasQuestNavIcon(QuestId.DA4_MemoMysteryStone))
				sceneState.RemoveQuestNavIcon(
					QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestTarget, OwlNavPoint);
		}
		else
		{
			if (sceneState != null && !sceneState.HasQuestNavIcon(QuestId.DA4_MemoMysteryStone))
				sceneState.AddQuestNavIcon(
					QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestTarget, OwlNavPoint);
		}
	}

	/// <summary>
	/// Overrides the loaders of two other actors until the quest or dialog named in each condition
	/// is done. Each actor's state is queued only when its loader actually changes.
	/// </summary>
	void ForciblySetLoaders(StateSaveRequest ssr)
	{
		var MadameQ = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);
		var MadameQNewLoader = "SBD_MadameQ_FetchMiniscope_Loader";
		var Speurneus = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
		var SpeurneusNewLoader = "SBD_Sp0rn0s_AboutMiniscope_Loader";

		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA4_FetchMiniscope)
			&& MadameQ.State.Loader != MadameQNewLoader)
		{
			MadameQ.State.Loader = MadameQNewLoader;
			ssr.Add(MadameQ.State);
		}

		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Sneeuwballen_opgeleverd)
			&& Speurneus.State.Loader != SpeurneusNewLoader)
		{
			Speurneus.State.Loader = SpeurneusNewLoader;
			ssr.Add(Speurneus.State);
		}

		// Runs whether or not the Speurneus loader changed.
		Speurneus.ForceInitialize();
	}

	/// <summary>
	/// Reads the "sleeping" flag from DialogMan, then refreshes state, use icon and quest marker.
	/// Every event path ends here.
	/// </summary>
	void UpdateState()
	{
		var dialogMan = GameController.Story.DialogMan;

		bool sleeping = dialogMan.GetDialogState(DialogNames.DA4_Uilen)
			.GetBool("sleeping");

		if (sleeping)
			SetState(MyStates.Sleeping);
		else
			SetState(MyStates.InDiag);

		SetUseIcon();

		UpdateHintQuestMarker();
	}

	/// <summary>
	/// Offers the sugar use icon only while the gift quest is active, the gift dialog is unfinished
	/// and the owl is awake. In any other case an existing target is destroyed. Init runs on every
	/// call, not just when the component is created.
	/// </summary>
	void SetUseIcon()
	{
		var dialogMan = GameController.Story.DialogMan;
		var questMan = GameController.Story.QuestMan;

		bool giftQuestIsActive =
			questMan.IsActive(QuestId.DA4_BirthGift);
		bool owlGifted =
			dialogMan.IsDialogFinished(DialogNames.DA4_UilSuikerUseIcon);
		bool owlSleeping =
			dialogMan.GetDialogState(DialogNames.DA4_Uilen).GetBool("sleeping");
		var myUseIconTarget = GetComponent<BackpackItemTarget>();

		if (giftQuestIsActive && !owlGifted && !owlSleeping)
		{
			if (myUseIconTarget == null)
			{
				myUseIconTarget =
					gameObject.AddComponent<BackpackItemTarget>();
				myUseIconTarget.itemPickedTarget = gameObject;
				myUseIconTarget.showIconDistance = ShowIconDistance;
			}
			myUseIconTarget.Init(
				gameObject.FindChild(OwlUseTargetName).transform,
				SugarBeansObjectId);
		}
		else if (myUseIconTarget != null)
		{
			Destroy(myUseIconTarget);
		}
	}

	/// <summary>
	/// Returns early when the state is unchanged. Sleeping turns the highlight off and InDiag turns
	/// it on.
	/// </summary>
	void SetState(MyStates state)
	{
		if (state == myState)
			return;
		myState = state;

		var highlight = GetComponent<ActorHighlight>();
		switch (state)
		{
			case MyStates.Sleeping:
				highlight.enabled = false;
				break;
			case MyStates.InDiag:
				highlight.enabled = true;
				break;
			default:
				return;
		}
	}

	/// <summary>
	/// Acts only when the pick targets the object named OwlLeader.
	/// </summary>
	void OnItemPicked(ItemPickedParams pickResult)
	{
		if (pickResult.targetObject.name == OwlName)
		{
			useIconPickResult = pickResult;
			OnGaveSugaredAlmondsToOwl();
		}
	}

	void OnGaveSugaredAlmondsToOwl()
	{
		// Stops a pending sleep timer so it cannot put the owl to sleep while the gift dialog is
		// running.
		StopCoroutine("EnableSleepModeAfterInterval");
		alarmClockIsWaiting = false;

		var dialogMan = GameController.Story.DialogMan;
		var dpc = GetComponent<DialogPortraitContainer>();

		dialogMan.StartDialog(DialogNames.DA4_UilSuikerUseIcon, dpc.AsDictionary);
	}

	/// <summary>
	/// The checks are independent, so one ending can trigger several of them. Every change goes
	/// into args.ssr, and UpdateState runs even for dialogs that have nothing to do with the owl.
	/// </summary>
	void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA4_Uilen
			&& args.node == ExitNode)
		{
			owlDialogState.SetBool("isfinished", false);
			args.ssr.Add(owlDialogState);
		}

		if (args.dialog == DialogNames.DA4_Uilen
			&& args.node == MiniscopeQuestNode)
		{
			GameController.Story.QuestMan.AssignQuest(
				QuestId.DA4_FetchMiniscope, args.ssr);
		}

		if (args.dialog == DialogNames.DA4_Uilen
			&& args.node == EndOfHoneyNode)
		{
			GameController.Story.QuestMan.AssignQuest(
				QuestId.DA4_HoneyForIcebear, args.ssr);
		}

		// Either intro ending sets the same flag.
		if (args.dialog == DialogNames.DA4_Uilen
			&& (args.node == EndOfIntroNodeOne
				|| args.node == EndOfIntroNodeTwo))
		{
			owlDialogState.SetBool("finishedIntro", true);
			args.ssr.Add(owlDialogState);
		}

		if (args.dialog == DialogNames.DA4_Uilen
			&& args.node == toldMemoSecretNode)
		{
			// Sets a flag on the elephant dialog's state and adds a quest-giver marker at the
			// running navigation point.
			var dialogMan = GameController.Story.DialogMan;
			var memoDialogState = dialogMan.GetDialogState(DialogNames.DA4_MemoOlifant);
			memoDialogState.SetBool("owlsHint", true);
			args.ssr.Add(memoDialogState);
			sceneState.AddQuestNavIcon(
				QuestId.DA4_HelpWithMouses,
				QuestNavInfo.QuestIconType.QuestGiver,
				MemoRunningNavPoint);
			args.ssr.Add(sceneState);
		}

		if (args.dialog == DialogNames.DA4_Uilen
			&& args.node == MoveMStoneQuestNode)
		{
			GameController.Story.QuestMan.AssignQuest(
				QuestId.DA4_MemoMysteryStone, args.ssr);
		}

		// Completes the "owl" condition, ticks "uil" on the checklist, removes the owl's marker
		// and removes the item stored by OnItemPicked.
		if (args.dialog == DialogNames.DA4_UilSuikerUseIcon)
		{
			GameController.Story.QuestMan.CompleteCondition(
				QuestId.DA4_BirthGift, "owl", args.ssr);

			var sugarReceiversList = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
			ActorState.EnsureItemOnChecklist(sugarReceiversList, "uil", args.ssr);

			sceneState.RemoveQuestNavIcon(
				QuestId.DA4_BirthGift,
				QuestNavInfo.QuestIconType.QuestTarget,
				OwlNavPoint);
			args.ssr.Add(sceneState);

			GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
		}

		if (args.dialog == DialogNames.DA4_Uilen
			|| args.dialog == DialogNames.DA4_UilSuikerUseIcon)
		{
			// Marks the owl asleep in this save. The timer runs with a wait of 0, so it sets the
			// flag again, saves it, switches to sleeping animations and highlights the clock
			// within a frame.
			owlDialogState.SetBool("sleeping", true);
			args.ssr.Add(owlDialogState);
			StartCoroutine("EnableSleepModeAfterInterval", 0f);
		}

		if (args.dialog == DialogNames.DA4_Uilen)
		{
			// The clock highlight is only set here after DA4_Uilen. After the gift dialog, the
			// timer above sets it instead.
			SetAlarmClockHighlight(true);
		}

		UpdateState();
	}

	void OnClick()
	{
		// Clicks from farther than InteractionDistance (3 units) from the player are ignored.
		if (Vector3.Distance(
				transform.position,
				MonoSingleton<GameController>.Instance.Player.transform.position)
			> InteractionDistance)
			return;

		// Stopping the timer keeps the owl awake until its dialog ends. The dialog itself only
		// starts in the InDiag state.
		StopCoroutine("EnableSleepModeAfterInterval");
		alarmClockIsWaiting = false;

		if (myState == MyStates.InDiag)
		{
			var dialogMan = GameController.Story.DialogMan;
			var dpc = GetComponent<DialogPortraitContainer>();
			dialogMan.StartDialog(DialogNames.DA4_Uilen, dpc.AsDictionary);
		}
	}

	/// <summary>
	/// Adds an ActorHighlight to the clock the first time it is needed.
	/// </summary>
	void SetAlarmClockHighlight(bool enabled)
	{
		var clockActorHighlight = alarmClock.GetComponent<ActorHighlight>();
		if (clockActorHighlight == null)
		{
			clockActorHighlight = alarmClock.AddComponent<ActorHighlight>();
		}

		clockActorHighlight.enabled = enabled;
	}

	/// <summary>
	/// Rings the clock, starts the 30-second sleep timer, removes the clock highlight, and saves
	/// the owl as awake right away. It then startles the owls and moves to InDiag through
	/// UpdateState, which turns the highlight on and can add the use icon.
	/// </summary>
	public void OnClickAlarmClock()
	{
		if (!alarmClockIsWaiting)
		{
			var alarmClockAnimation = alarmClock.GetComponent<Animation>();
			alarmClockAnimation.Play("Ring");
			alarmClock.GetComponent<AudioSource>().Play();
			// On its first step the coroutine sets alarmClockIsWaiting, which blocks further rings
			// until it finishes or is stopped.
			StartCoroutine("EnableSleepModeAfterInterval", EnableSleepModeInterval);

			SetAlarmClockHighlight(false);
			owlDialogState.SetBool("sleeping", false);
			new StateSaveRequest(owlDialogState).Execute();

			StartCoroutine("PlayOwlAnims");

			UpdateState();
		}
	}

	/// <summary>
	/// Shows the collection's next sentence in a balloon anchored at "OnelinerAnchor" on the given
	/// object.
	/// </summary>
	private void ShowOneLinerBalloon(GameObject go)
	{
		MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
			new BalloonParams(go, OwlOneliners.NextSentence, "OnelinerAnchor"));
	}

	/// <summary>
	/// The leader plays a random startle, waits StartledAnimDuration, then switches to half-awake
	/// idles. Each owl in the owls list then does the same in turn.
	/// </summary>
	IEnumerator PlayOwlAnims()
	{
		GetComponent<Animator>().SetTrigger(startledAnims[Random.Range(0, startledAnims.Length)]);
		yield return new WaitForSeconds(StartledAnimDuration);
		GetComponent<AnimatorRandomizer>().anims = halfAwakeAnims;

		foreach (GameObject owl in owls)
		{
			owl.GetComponent<Animator>().SetTrigger(startledAnims[Random.Range(0, startledAnims.Length)]);
			yield return new WaitForSeconds(StartledAnimDuration);
			owl.GetComponent<AnimatorRandomizer>().anims = halfAwakeAnims;
		}
	}

	/// <summary>
	/// Started by name so StopCoroutine("EnableSleepModeAfterInterval") can cancel it. Example: a
	/// ring at time t puts the owl back to sleep at t + 30 s unless the timer is cancelled.
	/// </summary>
	IEnumerator EnableSleepModeAfterInterval(float waitTime)
	{
		alarmClockIsWaiting = true;
		yield return new WaitForSeconds(waitTime);

		// Change Story and UI states 
		owlDialogState.SetBool("sleeping", true);
		new StateSaveRequest(owlDialogState).Execute();

		PlaySleepingOwlAnims();
		SetAlarmClockHighlight(true);

		alarmClockIsWaiting = false;

		UpdateState();
	}

	/// <summary>
	/// Switches the leader and every owl in the owls list back to sleeping idles.
	/// </summary>
	void PlaySleepingOwlAnims()
	{
		gameObject.GetComponent<AnimatorRandomizer>().anims = sleepingAnims;

		foreach (GameObject owl in owls)
		{
			owl.GetComponent<AnimatorRandomizer>().anims = sleepingAnims;
		}
	}

	/// <summary>
	/// Subscriptions are paired with OnDisable, so the owl only reacts to messages while it is
	/// enabled.
	/// </summary>
	void OnEnable()
	{
		Messenger.AddListener<DialogMessageArgs>(
			Messages.DialogEnded, OnDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(
			Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(
			Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(
			Messages.QuestCompleted, OnQuestUpdated);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(
			Messages.DialogEnded, OnDialogEnded);
		Messenger.RemoveListener<QuestMessageArgs>(
			Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(
			Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(
			Messages.QuestCompleted, OnQuestUpdated);
	}

	/// <summary>
	/// Any quest that is assigned, updated or completed can change the use icon or the marker.
	/// </summary>
	void OnQuestUpdated(QuestMessageArgs args)
	{
		UpdateState();
	}

}
