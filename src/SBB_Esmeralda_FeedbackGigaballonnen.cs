/*
 * Runs Esmeralda's giga-balloon feedback through her Kameleon object. DoInit makes sure the
 * Kameleon carries an ActorHighlight, and a Kameleon click while the player is in range starts her
 * current dialog. The highlight is disabled when that dialog ends, or when an
 * UnlockedTimelocksUpdated message finds the BA1_GigaBalloons timelock passed. The timelock path
 * also enables the one-liners and stops listening.
 */
using Lornevel.Story;
using Lornevel;

public class SBB_Esmeralda_FeedbackGigaballonnen : EsmeraldaStoryBehaviour {
	bool IsTimelockPassed { get { return TimelockManager.Instance.IsTimelockPassed (TimeLockId.BA1_GigaBalloons); } }
	
	protected override void DoInit () {
		// The check avoids adding a second highlight if one is already present.
		if (Kameleon.GetComponent<ActorHighlight> () == null) {
			Kameleon.AddComponent<ActorHighlight> ();
		}
	}

	void OnKameleonClicked () {
		if (!GetComponent<ActorInfo> ().PlayerIsInRange) {
			return;
		}

		GameController.Story.DialogMan.StartDialog (Actor.State.CurrentDialog);
		Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
	}

	void OnDialogFinished (DialogMessageArgs args) {
		if (args.dialog == Actor.State.CurrentDialog) {
            DisableKameleonHightlight();
		}
	}

    void DisableKameleonHightlight()
    {
        ActorHighlight highLight = Kameleon.GetComponent<ActorHighlight>();
        if (highLight != null)
        {
            highLight.enabled = false;
        }
    }

	void Awake () {
		// Subscribes only while the timelock is still locked; OnDestroy removes the listener in
		// either case.
		if (!IsTimelockPassed) {
			Messenger.AddListener (Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
		}
	}

	void OnDestroy () {
		Messenger.RemoveListener (Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
	}

	void OnTimelockUpdated () {
		if (!IsTimelockPassed) {
			return;
		}

		Messenger.RemoveListener (Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
        DisableKameleonHightlight();
		actorOneliners.enabled = true;
	}
}
