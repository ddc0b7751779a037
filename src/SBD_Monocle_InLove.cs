/*
 * Plays a lovestruck Monocle that retriggers a talking-in-love animation every 13 to 15 seconds
 * while the behaviour is not suspended. Clicks start the actor's current dialog until that dialog
 * is finished, and afterwards cycle through a set of annoyed oneliners. The tenth such click fires
 * a button action. The dialog-end listener is added in Awake and removed in OnDestroy, and ending
 * this dialog clears the highlight.
 */
using UnityEngine;
using System;
using System.Collections;
using Lornevel.Story;

public class SBD_Monocle_InLove : StoryBehaviour {	protected override bool PreLoadOneliners { get { return true; } }

	private string dialogName;
	/// <summary>
	/// Starts at 0, so the first LoveTalking trigger fires on the first unsuspended frame.
	/// </summary>
	private float talkTriggerTime;
	private float minTalkAnimDelay = 13.0f;
	private float maxTalkAnimDelay = 15.0f;
	private int nbTimesBothered;
	private OnelinerCollection idleLiners = new OnelinerCollection(
		"oneliner_Monocle_Bleep2", "oneliner_Monocle_Bleep", "oneliner_Monocle_Brat", "oneliner_Monocle_GetToWork2", "oneliner_Monocle_GetToWork3", "oneliner_Monocle_QuitIt", "oneliner_Monocle_QuitIt2", "oneliner_Monocle_QuitIt4", "oneliner_Monocle_NotFunny"
	);

	void Awake() {
		Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	void OnDestroy() {
		Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	protected override void DoInit ()
	{
		Actor.Highlighted = true;
		dialogName = Actor.CurrentDialog;
		animator.SetTrigger("Love");

		StartCoroutine(RunMyBehaviour());
		gameObject.AddComponent<SoundEffect>();
	}

	protected override void OnClickInRange ()
	{
		if (GameController.Story.DialogMan.IsDialogFinished(dialogName)) {
			StopOneliners();
			StartCoroutine(SpeakOneliner(idleLiners.NextSentence));
			
			nbTimesBothered += 1;
			// The equality check fires the action only once, on the tenth click after the dialog.
			if (nbTimesBothered == 10) {
				Actions.PressedButtonAction("NPC");
			}
			return;
		}
		GameController.Story.StartDialog(dialogName);
	}

	private void OnDialogEnded(DialogMessageArgs args) {
		if (args.dialog != dialogName) {
			return;
		}
		Actor.Highlighted = false;
	}

	IEnumerator RunMyBehaviour() {
		while (true)
		{
			while (this.Suspended) {
				yield return null;
			}

			while (Time.time < talkTriggerTime) {
				yield return null;
			}

			animator.SetTrigger("LoveTalking");
			talkTriggerTime = Time.time + UnityEngine.Random.Range(minTalkAnimDelay, maxTalkAnimDelay);
			yield return null;
		}
	}
}
