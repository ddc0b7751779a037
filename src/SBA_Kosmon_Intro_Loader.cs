/*
 * Opening loader for Kosmon in his office. While the PIN code tablet is not in the backpack he has
 * the PIN code dialog, highlighted until it is first finished. Once the tablet is held his
 * behaviour is cleared. He is ready for the tape loader once the audio tape quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Kosmon_Intro_Loader : StoryBehaviourLoader 
{

	public SBA_Kosmon_Intro_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return !GameController.Story.BackPack.ContainsActorByObjectId (ActorId.PinCodeTablet);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsAssigned (QuestId.AA1_ListenAudioTapeKosmonMQ);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "KosmonNavigatiaIdleSpawn";
		if (ActiveInStory) {
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			param.OnClickDialog = DialogNames.AA1_KosmonAsksPINCode;
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished (DialogNames.AA1_KosmonAsksPINCode);
			param.DisableHighlightOnDialog = true;
		} else 	{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Kosmon_SaraTape_Loader).ToString ();
		}
	}

	void Awake ()
	{
		// Subscribing in Awake and unsubscribing in OnDestroy ties the listener to this
		// component's lifetime.
		Messenger.AddListener<ActorMessageArgs> (Messages.ItemCollected, OnItemCollected);
	}

	void OnDestroy ()
	{
		Messenger.RemoveListener<ActorMessageArgs> (Messages.ItemCollected, OnItemCollected);
	}

	/// <summary>
	/// Forces a loader check on every collected item, not only the tablet, so ActiveInStory and
	/// IsReadyForNextBehaviour are evaluated again when the backpack changes.
	/// </summary>
	void OnItemCollected (ActorMessageArgs args)
	{
		Actor.ForceLoaderCheck ();
	}
}
