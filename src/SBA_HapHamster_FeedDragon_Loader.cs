/*
 * Loader for the cook in the refectorium during the dragon-feeding quest. While he is active, he
 * stands at the talk spawn, is highlighted, and his click dialog gives the dragon meat and forces
 * a loader check. Otherwise he cooks at the cooking spawn with no behaviour. The stage names the
 * act-two loader as next and is ready once the current act is above 1.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_HapHamster_FeedDragon_Loader : StoryBehaviourLoader 
{

	public SBA_HapHamster_FeedDragon_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			// Active only while the feed quest is active and the meat is not yet in the backpack.
			// After the dialog hands over the meat, the next evaluation takes the else branch.
			return GameController.Story.QuestMan.IsActive (QuestId.AA1_FeedDragonAquarie) && ! GameController.Story.BackPack.ContainsActorByObjectId (ActorId.MeatForDragon);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 1;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_HapHamster_StartAct2_Loader).ToString();
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
		if (ActiveInStory) {
			Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			param.HighlightOnStart = true;
			param.OnClickDialog = DialogNames.AA1_HapGivesMeatForDragon;
			param.ActionsOnDialog.AddItemToGive (ActorId.MeatForDragon);
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		} else {
			Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
