using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Morag turn tiny clothes into normal clothes once the make-clothes quest is assigned. Using a
/// TinyClothes item on her swaps clothes in pairs. The loader counts as done when the backpack
/// holds no TinyClothes. The chain then moves to the swamp-before-druid loader.
/// </summary>
public class SBV_Morag_EnlargesClothes_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return QuestMan.IsAssigned(QuestId.VA1_MakeClothesNormal);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsAssigned(QuestId.VA1_MakeClothesNormal) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TinyClothes);

		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointMorag";
		// When inactive, the scene and spawn point are still written, but the behaviour is cleared
		// so Morag does nothing.
		if (!ActiveInStory) {
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.ForceLoaderOnItem = true;
		param.OnItemDialog = DialogNames.VA1_MoragVergrootKleren;
		param.UseIconItem = ActorId.TinyClothes;
		// Each pass queues one removal and one gift. With amountOfClothes at N, N tiny items are
		// taken and N normal ones given, so IsReadyForNextBehaviour can see an empty TinyClothes
		// count.
		for (int i = 0; i < MakeClothesNormalMonitor.amountOfClothes; i++) {
			param.ActionsOnItem.AddItemToRemove(ActorId.TinyClothes);
			param.ActionsOnItem.AddItemToGive(ActorId.Clothes);
		}
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Morag_SwampBeforeHelpingDruid_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
