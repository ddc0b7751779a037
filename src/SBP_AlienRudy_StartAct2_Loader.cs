using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Story step for the alien at the start of act two; it is absent from every scene and only listens
/// for the telepolser pickup and the Q office load.
/// </summary>
public class SBP_AlienRudy_StartAct2_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_AlienRudy_ScreamingForHelp_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// Ready if we have the telepolser (end of this act) or if the quest of getting a telepolser is completed (end next act, skipped beginning but loaderCheck came at end)
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Telepolser) || QuestMan.IsCompleted(QuestId.PA2_GetTelepolserForElov);
		}
	}
		
	public override void SetActiveStoryState () {
		// Empty scene, spawn and behaviour keep the actor out of every scene in this step.
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake() {
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
	}

	private void OnItemCollected(ActorMessageArgs args) {
		if (args.actor.ActorId == ActorId.Telepolser) {
			// Loader condition for screaming for help is fulfilled in Q office -> pic telepolser in classroom
			this.Actor.ForceInitialize();
		}
	}

	private void OnSceneLoaded(string scene) {
		if (scene == GlobalNames.QOfficeSceneName) {
			// The oneliner bundle is started on the scene coroutine runner, so loading runs from
			// whatever object owns the runner, not from this loader.
			SceneCoroutineRunner.Instance.StartCoroutine(SoundBundleManager.Instance.LoadOnelinerBundle("RudyTeleporting"));
		}
	}
}
