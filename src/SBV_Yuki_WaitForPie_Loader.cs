using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Puts Yuki in the pie-judging behaviour with the sushi pie mission dialog as her click dialog.
/// The loader is ready once VA1_MakeSushipieYuki is completed by SBV_Yuki_WaitForPie, and then
/// hands off to the almost-healthy loader.
/// </summary>
public class SBV_Yuki_WaitForPie_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_MakeSushipieYuki);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointYuki";
		// The behaviour is named by its class name as a string, so renaming that class breaks this
		// link.
		Actor.State.CurrentBehaviour = "SBV_Yuki_WaitForPie";
		Actor.State.CurrentDialog = DialogNames.VA1_YukiGeeftMissieSushitaart;
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Yuki_IsAlmostHealthy_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
