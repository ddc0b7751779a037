/*
 * Always active. Places Schrijfwijze in the wisdom field with dialog
 * BA3_SchrijfwijzeGeeftMissieWater and behaviour SBB_Schrijfwijze_NeedWater. After dialog
 * BA3_SchrijfwijzeUseIconVolleEmmer has finished, it reports ready. SetNextStoryState then
 * switches to SBB_Schrijfwijze_AskSquirrels_Loader and saves the actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Schrijfwijze_NeedWater_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      return true;
    }
  }

  public override bool IsReadyForNextBehaviour
  {
    get
    {
      return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer);
    }
  }

  public override void SetActiveStoryState()
  {
    Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
    Actor.State.SpawnPoint = "Schrijfwijze";
    Actor.State.CurrentDialog = DialogNames.BA3_SchrijfwijzeGeeftMissieWater;
    Actor.State.CurrentBehaviour = "SBB_Schrijfwijze_NeedWater";
  }
  public override void SetNextStoryState()
  {
    Actor.State.Loader = "SBB_Schrijfwijze_AskSquirrels_Loader";
    StateSaveRequest.SaveState(Actor.State);
  }
}
