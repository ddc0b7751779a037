/*
 * Places the examination table in the Etcetera scene. While the first threatening letter is in the
 * backpack, the table accepts it as use item, giving the fingerprint letter, removing the
 * threatening letter and forcing the loader. Without that letter no behaviour is set. Act 3 or
 * later hands over to the act-three loader.
 */
using Lornevel.Story;

public class SBP_EtceteraExaminationTable_ExamineThreateningLetter_Loader : StoryBehaviourLoader {

	protected override bool ActiveInStory {
		get {
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ThreateningLetterOne);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 2;
		}
	}

	protected override string NextStoryStateLoader {
		get {
			return "SBP_EtceteraExaminationTable_StartAct3_Loader";
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
		Actor.State.SpawnPoint = "ExamininationTableSpawn";
		if (ActiveInStory) {
			var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.ThreateningLetterOne;
			parameters.ActionsOnItem.AddItemToGive(ActorId.LetterWithFingerprints, false);
			parameters.ActionsOnItem.AddItemToRemove(ActorId.ThreateningLetterOne);
			parameters.ForceLoaderOnItem = true;
		} else { //fallback
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
