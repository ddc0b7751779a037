/*
 * Runs Monocle's introduction as a state machine stepped by a coroutine. Monocle and Kosmon take
 * turns speaking oneliners until the player clicks and starts the dialog. When the dialog ends,
 * node 19 leads the player to the Biblia door, where Monocle points twice, and any other node goes
 * straight to roaming. Roaming hands control to SB_Monocle_Idle and destroys this behaviour. The
 * public MyState setter is locked while in dialog, so only this class, writing myState directly,
 * can leave the dialog state.
 */
using Lornevel;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel.Story;

public class SBD_Monocle_IntroMonocle : StoryBehaviour {
	public enum MyStates
	{
		WaitingToSpeak,
		MyTurnToSpeak,
		IsInDialog,
		SetCourseForBiblia,
		LeadPlayerToBiblia,
		PointToBiblia,
		Roam
	}

	protected override bool PreLoadOneliners { get { return true; } }

	/// <summary>
	/// Kosmon also sets this property. Because of the lock, a click during a oneliner keeps the
	/// dialog state from being overwritten when the turn ends.
	/// </summary>
	public MyStates MyState {
		get {
			return myState;
		}
		set {
			// don't allow monocle state stuff while dialogue is going on
			if (myState == MyStates.IsInDialog) {
				return;
			}
			myState = value;
		}
	}

	private MyStates myState;
	private Transform bibliaNav;
	private string toBibliaOneliner = "oneliner_Monocle_ShowYouBiblia";
	private string[] arriveAtBibliaOneliners = new string[]
	{
		"oneliner_Monocle_HereWeAre",
		"oneliner_Monocle_GetToWork"
	};
	private string dialogName;
	private int timesPointedAtDoor = 0;
	private OnelinerCollection oneliners = new OnelinerCollection(
		new string[]{"oneliner_Monocle_Again", "oneliner_Monocle_SeriouslyAgain", "oneliner_Monocle_What"},
		new string[]{"oneliner_Monocle_NotNow", "oneliner_Monocle_PffWhatADay", "oneliner_Monocle_PffWhatADay2", "oneliner_Monocle_WhatNobodySeeksWontBeFound", "oneliner_Monocle_BotherSomeoneElse"}
	);
	private MonocleAudioModule audioMod;
	private SBD_Kosmon_IntroMonocle kosmonBehaviour;
	private SBD_Kosmon_IntroMonocle Kosmon
	{
		get {
			if (kosmonBehaviour == null) {
				// Looked up lazily and cached. The value is null if Kosmon's current behaviour is
				// not SBD_Kosmon_IntroMonocle.
				kosmonBehaviour = GameController.Story.ActorMan.FindActorByName("Kosmon").CurrentBehaviour as SBD_Kosmon_IntroMonocle;
			}
			return kosmonBehaviour;
		}
	}

	private string toBibliaNav = "BibliaOutNav";
	private float pointTime = 3.0f;
	private float waitByBibliaDoorDelay = 3.0f;
	private int timesToPointAtDoor = 2;
	private int speakAnimIndex = 2;

	protected override void DoInit ()
	{
		// Disabled for the whole intro and re-enabled in the Roam case.
		GetComponent<MonocleChargeElectronicsModule>().enabled = false;

		dialogName = Actor.CurrentDialog;
		bibliaNav = GameObject.Find(toBibliaNav).transform;

		Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Actor.Highlighted = true;

		audioMod = gameObject.GetComponent<MonocleAudioModule>();
		audioMod.SetMood(MonocleMood.Bored);
		audioMod.doPulse = false;

		StartCoroutine(RunMyBehaviour());
	}

	IEnumerator RunMyBehaviour() {
		while (true)
		{
			// pause?
			while (this.Suspended) {
				yield return null;
			}

			switch(myState) { 
			case MyStates.WaitingToSpeak:
				break;

			case MyStates.MyTurnToSpeak:
				string talkAnim = string.Format("Talk{0}", speakAnimIndex);
				animator.SetTrigger(talkAnim);
				// Alternates between animations, giving Talk2, Talk1, Talk2 and so on.
				speakAnimIndex = (speakAnimIndex == 1 ? 2 : 1);
				yield return StartCoroutine(SpeakOneliner(oneliners.NextSentence, 1.0f));
				Kosmon.MyState = SBD_Kosmon_IntroMonocle.MyStates.MyTurnToSpeak;
				MyState = MyStates.WaitingToSpeak;
				break;

			case MyStates.IsInDialog:
				break;

			case MyStates.SetCourseForBiblia:
				yield return new WaitForSeconds(3f);
				controller.WalkTo(bibliaNav.position);
				yield return new WaitForSeconds(1f);
				while (Suspended) {
					yield return null;
				}
				StartCoroutine(SpeakOneliner(toBibliaOneliner));
				// Stays in the lead state until OnStoppedMoving switches it to pointing.
				myState = MyStates.LeadPlayerToBiblia;
				break;
				
			case MyStates.LeadPlayerToBiblia:
				break;

			case MyStates.PointToBiblia:
				controller.AlignWithTransform(bibliaNav);
				animator.SetTrigger("PointLeft");
				StartCoroutine(SpeakOneliner(arriveAtBibliaOneliners[timesPointedAtDoor]));
				yield return new WaitForSeconds(pointTime);

				controller.RotateTowardPlayer();
				yield return new WaitForSeconds(waitByBibliaDoorDelay);
				// This case runs twice, saying HereWeAre and then GetToWork. When the count
				// reaches 2, the state moves to Roam.
				if (++timesPointedAtDoor >= timesToPointAtDoor) {
					myState = MyStates.Roam;
				}
				break;

			case MyStates.Roam:
				controller.RotateTowardPlayer();
				yield return new WaitForSeconds(waitByBibliaDoorDelay);
				// Hands over to the idle behaviour, then removes this component. The yield break
				// ends the loop.
				StoryBehaviour idle = gameObject.AddComponent<SB_Monocle_Idle>();
				idle.Init(Actor);
				controller.Running = false;
				GetComponent<MonocleChargeElectronicsModule>().enabled = true;
				Destroy(this);
				yield break;
			}
			yield return null;
		}
	}

	private void OnStoppedMoving() {
		if (myState == MyStates.LeadPlayerToBiblia) {
			myState = MyStates.PointToBiblia;
		}
	}

	protected override void OnClickInRange ()
	{
		// The dialog only starts if Kosmon is found, and both actors are locked into the dialog
		// state.
		if (myState == MyStates.WaitingToSpeak || myState == MyStates.MyTurnToSpeak) {
			if (Kosmon != null) {
				MyState = MyStates.IsInDialog;
				Kosmon.MyState = SBD_Kosmon_IntroMonocle.MyStates.IsInDialog;
				GameController.Story.StartDialog(dialogName);
			}
		}
		// "shortcut"....
		if (myState == MyStates.LeadPlayerToBiblia) {
			StopOneliners();
			StartCoroutine(SpeakOneliner(toBibliaOneliner));
		}
	}

	void OnDestroy() {
		Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDialogEnded(DialogMessageArgs args) {
		if (args.dialog != dialogName) {
			return;
		}
		Actor.Highlighted = false;

		// unsubscribe
		Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		// Records completion of the quest condition, marks this behaviour as done for the loader,
		// and moves the quest marker to Oculientje. Both states are saved through the same
		// request.
		GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_ExploreLornevel, QuestConditions.DA1_ExploreLornevel.IntroMonocle, args.ssr);

		// update state
		Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		args.ssr.Add(Actor.State, false);

		Actor oc = GameController.Story.ActorMan.FindActorByName("Oculientje");
		oc.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
		args.ssr.Add(oc.State, false);

		audioMod.SetMood(MonocleMood.Normal);
		audioMod.doPulse = true;

		// Writes the field directly, because the property setter would reject any change while in
		// the dialog state.
		myState = args.node == 19 ? MyStates.SetCourseForBiblia : MyStates.Roam;
	}
}
