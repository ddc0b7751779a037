/*
 * Always active. Places Tarcis at TarcisGnawing in the wisdom field with an empty dialog and
 * behaviour name. Once the act exceeds 3, SetNextStoryState switches to SBB_Tarcis_ACT4_Loader and
 * saves the actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Tarcis_Gnawing_Loader : StoryBehaviourLoader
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
      return GameController.Story.CurrentAct > 3;
    }
  }

  public override void SetActiveStoryState()
  {
    Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
    Actor.State.SpawnPoint = "TarcisGnawing";
    Actor.State.CurrentDialog = string.Empty;
    Actor.State.CurrentBehaviour = string.Empty;
  }
  public override void SetNextStoryState()
  {
    Actor.State.Loader = "SBB_Tarcis_ACT4_Loader";
    StateSaveRequest.SaveState(Actor.State);
  }
}
