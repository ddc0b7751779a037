/*
 * Active while quest BA3_HelpSquirrels is active and dialog BA3_SnipVerkoudenMiniGameWon has not
 * finished. Otherwise Snip stays in the same scene with no dialog and the SBB_SnipVerkouden_Idle
 * behaviour. Once the act exceeds 4, it reports ready. SetNextStoryState then moves to
 * SBB_Snipverkouden_SearchMessage_Loader and saves the actor state.
 */
using Lornevel.Story;
using Lornevel;

public class SBB_SnipVerkouden_Kahatsjoe_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      return GameController.Story.QuestMan.IsActive(QuestId.BA3_HelpSquirrels)
        && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SnipVerkoudenMiniGameWon);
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
    Actor.State.SpawnPoint = "SnipVerkoudenSpawn";
    Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
    Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_SnipVerkoudenKeteltje : string.Empty;
    Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_SnipVerkouden_Kahatsjoe" : "SBB_SnipVerkouden_Idle";
  }
  public override void SetNextStoryState()
  {
    Actor.State.Loader = "SBB_Snipverkouden_SearchMessage_Loader";
    StateSaveRequest.SaveState(Actor.State);
  }
}
