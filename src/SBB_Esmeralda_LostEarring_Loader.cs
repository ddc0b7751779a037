/*
 * Active until quest BA4_FindEarringEsmeralda is completed; when inactive, the dialog and
 * behaviour are cleared but the scene and spawn point stay. Once the story's current act exceeds
 * 4, it reports ready. SetNextStoryState then switches the loader to
 * SBB_Esmeralda_SearchMessage_Loader and saves the actor state.
 */
using Lornevel.Story;

public class SBB_Esmeralda_LostEarring_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      return !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_FindEarringEsmeralda);
    }
  }

  public override bool IsReadyForNextBehaviour
  {
    get
    {
      return GameController.Story.CurrentAct > 4;
    }
  }

  public override void SetActiveStoryState()
  {
    Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
    Actor.State.SpawnPoint = "EsmeraldaSpawn";
    Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA4_EsmeraldaGeeftMissieOorring : string.Empty;
    Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Esmeralda_LostEarring" : string.Empty;
  }
  public override void SetNextStoryState()
  {
    Actor.State.Loader = "SBB_Esmeralda_SearchMessage_Loader";
    StateSaveRequest.SaveState(Actor.State);
  }
}
