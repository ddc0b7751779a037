/*
 * Tracks whether incense and firestones have been placed at this spot and shows them through the
 * sibling IncenseSpot component. The flags live in the actor's saved state, so DoInit can restore
 * the visuals from them. While enabled, the spot listens for dialog ends. It flips a flag when the
 * matching use-icon dialog finishes and queues the state on that dialog's save request.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_IncenseSpot : StoryBehaviour {

	private IncenseSpot incenseSpot;

	private bool HasIncense {
		get {
			return Actor.State.GetBool("hasincense");
		}
		set {
			Actor.State.SetBool("hasincense", value);
		}
	}

	private bool HasFirestones {
		get {
			return Actor.State.GetBool("hasfirestones");
		}
		set {
			Actor.State.SetBool("hasfirestones", value);	
		}
	}

	/// <summary>
	/// The component must be cached before UpdateVisuals runs, because UpdateVisuals calls into it.
	/// </summary>
	protected override void DoInit() {
		incenseSpot = GetComponent<IncenseSpot>();
		UpdateVisuals();
	}

	void UpdateVisuals() {
		incenseSpot.ShowIncense(HasIncense);
		incenseSpot.ShowSmoke(HasFirestones);
	}

	void OnEnable() {
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}
	void OnDisable() {
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	/// <summary>
	/// The visuals are refreshed after every dialog end, whether or not either flag changed.
	/// </summary>
	void OnDialogEnded(DialogMessageArgs args) {
		if (args.dialog == DialogNames.VA1_SpeurneusUseIconWierook) {
			HasIncense = true;
			// The state is added to the dialog's own save request, so the flag is stored together
			// with the rest of that dialog's outcome.
			args.ssr.Add(Actor.State);
		}
		if (args.dialog == DialogNames.VA1_SpeurneusUseIconVuurstenen) {
			HasFirestones = true;
			args.ssr.Add(Actor.State);
		}
		UpdateVisuals();
	}

}
