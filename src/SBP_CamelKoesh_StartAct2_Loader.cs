using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The camel stays frozen in Jangwa until the first time thermos is dismantled.
/// </summary>
public class SBP_CamelKoesh_StartAct2_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_CamelKoesh_WantsToTalkAboutTheDarkSide_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "CamelKoeshFrozenSpawn";
		// The frozen behaviour is the only behaviour here; the quest check decides when it ends.
		Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
	}

	private void Awake() {
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnQuestComplete(QuestMessageArgs args) {
		// hero quest completed
		if (args.quest.Id == (int)QuestId.mc_hero) {
			// the loader condition for the next behaviour is a quest completed in next scene, but we only want to check when game resumes.
			// this method could also be executed when the quest is completed on the drawing: the character spawned in the next scene
			this.Actor.ForceInitialize();
		}
	}
}
