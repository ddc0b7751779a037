/*
 * Places the unicorn at UnicornSpawn in the Curon scene. It stays active until the interview list
 * actor's checklist marks the unicorn complete. After that, it clears the dialog and uses
 * SBB_Unicorn_Visible. IsReadyForNextBehaviour always returns false, and SetNextStoryState changes
 * nothing.
 */
using Lornevel.Story;

public class SBB_Unicorn_BookInterview_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      var list = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);
      return !ActorState.CompletedOnCheckList(list, ActorId.Unicorn);
    }
  }

  public override bool IsReadyForNextBehaviour
  {
    get
    {
      return false;
    }
  }

  public override void SetActiveStoryState()
  {
    Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
    Actor.State.SpawnPoint = "UnicornSpawn";
    Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_EenhoornGeheimLornevelboom : string.Empty;
    Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Unicorn_BookInterview" : "SBB_Unicorn_Visible";
  }
  public override void SetNextStoryState()
  {
  }
}
