/*
 * Places Elov at the Cyrimex school spawn. While the telepolser is in the backpack, it sets a
 * click dialog and lets the telepolser be used on Elov: an item dialog plays, the item is removed,
 * the telepolser condition is completed, and the loader is forced with teleporting. Without the
 * telepolser the fallback sets no behaviour. Completing the quest leads to the end-of-act-two
 * loader.
 */
using Lornevel.Story;


public class SBP_Elov_WaitingForTelepolser_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_Elov_EndAct2_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsCompleted(QuestId.PA2_GetTelepolserForElov);
		}
	}

	protected override bool ActiveInStory {
		get {
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Telepolser);
		}
	}
		
	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
		Actor.State.SpawnPoint = "ElovSpawn";
		if (ActiveInStory) {
			DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.Telepolser;
			parameters.OnClickDialog = DialogNames.PA2_ElovOnClickTelepolser;
			parameters.OnItemDialog = DialogNames.PA2_ElovUseIconTelepolser;
			parameters.ActionsOnItem.AddItemToRemove(ActorId.Telepolser);
			parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA2_GetTelepolserForElov, QuestConditions.PA2_GetTelepolserForElov.Telepolser);
			//depending if teleported to the class or not, another story line will be applied.
			parameters.ForceLoaderOnItem = true;
			parameters.TeleportOnForceLoader = true;
		} else { //fallback
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
