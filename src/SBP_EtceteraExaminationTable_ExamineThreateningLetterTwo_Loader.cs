/*
 * Places the examination table in the Etcetera scene. While the second threatening letter is in
 * the backpack, the table accepts it as use item: it gives the time-travel imprint, removes the
 * letter, completes the matching act-three test condition and forces the loader. Without the
 * letter no behaviour is set.
 */
using Lornevel.Story;

public class SBP_EtceteraExaminationTable_ExamineThreateningLetterTwo_Loader : StoryBehaviourLoader {

	protected override bool ActiveInStory {
		get {
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ThreateningLetterTwo);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// final loader in this prop
			return false;
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
		Actor.State.SpawnPoint = "ExamininationTableSpawn";
		if (ActiveInStory) {
			var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.ThreateningLetterTwo;
			parameters.ActionsOnItem.AddItemToGive(ActorId.ImprintTimeTravelMachine, false);
			parameters.ActionsOnItem.AddItemToRemove(ActorId.ThreateningLetterTwo);
			parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA3_TestThreateningLetterTwo, QuestConditions.PA3_TestThreateningLetterTwo.TestedThreateningLetterTwo);
			parameters.ForceLoaderOnItem = true;
		} else { //fallback
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
