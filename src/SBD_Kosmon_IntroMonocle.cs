/*
 * Runs Kosmon's side of an overheard back-and-forth with the Monocle actor, and the click-to-talk
 * dialog that ends it. A coroutine state machine drives it. When the player comes within 5 units,
 * Kosmon plays a talk animation and speaks the next oneliner. He then passes the turn by setting
 * the Monocle behaviour to MyTurnToSpeak and waits. When the oneliners run out, he waits for the
 * player to walk away and then resets. A click puts both actors into IsInDialog and starts the
 * dialog. When that dialog ends, the actor state is marked NextBehaviour and the coroutine ends by
 * teleporting.
 */
using UnityEngine;
using System.Collections;
using Lornevel.Story;
using Lornevel;

public class SBD_Kosmon_IntroMonocle : StoryBehaviour
{
	public enum MyStates { Idle, WaitingToSpeak, MyTurnToSpeak, ResetSpeak, IsInDialog, Disappear, InitiateTeleport, Teleporting }

	protected override bool PreLoadOneliners { get  { return true; } }

	private string dialogName;

	private MyStates myState = MyStates.Idle;
	public MyStates MyState
	{
		get { return myState; }
		set
		{
			// IsInDialog is sticky through this property: once it is set, writes through MyState
			// are ignored, so Monocle's hand-offs cannot pull Kosmon out of a dialog.
			// OnDialogEnded is the only way out, because it writes the field directly.
			if(myState == MyStates.IsInDialog) return;
			myState = value;
		}
	}

	private SBD_Monocle_IntroMonocle monocleBehaviour;
	private SBD_Monocle_IntroMonocle Monocle
	{
		get
		{
			// The lookup is cached. It runs again on each access while the cast gives null, which
			// happens when the actor's current behaviour is not SBD_Monocle_IntroMonocle.
			if(monocleBehaviour == null) monocleBehaviour = GameController.Story.ActorMan.FindActorByName("Monocle").CurrentBehaviour as SBD_Monocle_IntroMonocle;
			return monocleBehaviour;
		}
	}

	private float startOnelinerDistance = 5;
	private bool PlayerIsInEavesdroppingDistance
	{
		get { return Vector3.Distance(GameController.Instance.Player.transform.position, transform.position) < startOnelinerDistance; }
	}

	/// <summary>
	/// The talk trigger alternates: the first line uses "Talk2", the next "Talk1", then "Talk2"
	/// again.
	/// </summary>
	private int speakAnimIndex = 2;

	private OnelinerCollection oneliners = new OnelinerCollection(
		"oneliner_Kosmon_ReadyForAMision",
		new [] {"oneliner_Kosmon_WhereIsMyPeanutSauce", "oneliner_Kosmon_WhereIsMyPresent", "oneliner_Kosmon_WhoHidMyFruitBasket"});

	//---------------------------------------------------------
	protected override void DoInit()
	{
		Actor.Highlighted = true;
		dialogName = Actor.CurrentDialog;
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Destroy(GetComponent<NPCTurnHead>());
		StartCoroutine(RunMyBehaviour());
	}

	private IEnumerator RunMyBehaviour()
	{
		// The loop ends when the object is deactivated, or through yield break in
		// InitiateTeleport.
		while(gameObject.activeSelf)
		{
			while (Suspended) yield return null;

			switch(myState)
			{
				// Kosmon stays silent here until something else writes MyTurnToSpeak through
				// MyState.
				case MyStates.WaitingToSpeak:
					break;
					
				case MyStates.Idle:
					if(PlayerIsInEavesdroppingDistance)
						MyState = MyStates.MyTurnToSpeak;
					break;
					
				case MyStates.MyTurnToSpeak:
					if(oneliners.HasFinished)
					{
						MyState = MyStates.ResetSpeak;
					}
					else
					{
						var talkAnim = string.Format("Talk{0}", speakAnimIndex);
						animator.SetTrigger(talkAnim);
						speakAnimIndex = speakAnimIndex == 1 ? 2 : 1;
						// Yielding on the oneliner coroutine waits for the line to finish before
						// the turn passes to Monocle, so their lines do not overlap.
						yield return StartCoroutine(SpeakOneliner(oneliners.NextSentence, 1f));
						MyState = MyStates.WaitingToSpeak;
						Monocle.MyState = SBD_Monocle_IntroMonocle.MyStates.MyTurnToSpeak;
					}
					break;
					
				case MyStates.ResetSpeak:
					// The reset waits until the player leaves range, so a player who stays nearby
					// does not hear the exchange repeat. Setting speakAnimIndex back to 2 makes
					// the next round start with Talk2 again.
					if(!PlayerIsInEavesdroppingDistance)
					{
						speakAnimIndex = 2;
						oneliners.Reset();
						MyState = MyStates.Idle;
					}
					break;
					
				case MyStates.IsInDialog:
					break;

				case MyStates.InitiateTeleport:
					InitiateTeleport();
					yield break;
			}

			yield return null;
		}
	}

	protected override void OnClickInRange()
	{
		// Clicks are ignored in IsInDialog and in the teleport states, so a dialog cannot be
		// started twice.
		if(myState == MyStates.WaitingToSpeak || myState == MyStates.Idle || myState == MyStates.MyTurnToSpeak || myState == MyStates.ResetSpeak)
		{
			MyState = MyStates.IsInDialog;
			Monocle.MyState = SBD_Monocle_IntroMonocle.MyStates.IsInDialog;
			GameController.Story.StartDialog(dialogName);
		}
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		if(args.dialog != dialogName) return;
		
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		Actor.Highlighted = false;

		Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		
		// The state is added to the dialog's save request rather than saved on its own.
		args.ssr.Add(Actor.State, false);

		// The field is written directly because the MyState setter would drop this change while
		// the state is IsInDialog.
		myState = MyStates.InitiateTeleport;
	}
}
