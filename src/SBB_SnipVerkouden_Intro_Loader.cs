/*
 * Always active. Places Snip at SnipVerkoudenSpawn in the wisdom field with the intro dialog and
 * behaviour. Once quest BA3_HelpSquirrels is assigned, it reports ready. SetNextStoryState then
 * moves the loader to SBB_SnipVerkouden_Kahatsjoe_Loader and saves the actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_SnipVerkouden_Intro_Loader : StoryBehaviourLoader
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
      return GameController.Story.QuestMan.IsAssigned(QuestId.BA3_HelpSquirrels);
    }
  }

  public override void SetActiveStoryState()
  {
    Actor.State.SpawnPoint = "SnipVerkoudenSpawn";
    Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
    Actor.State.CurrentDialog = DialogNames.BA3_SnipVerkoudenIntro;
    Actor.State.CurrentBehaviour = "SBB_SnipVerkouden_Intro";
  }
  public override void SetNextStoryState()
  {
    Actor.State.Loader = "SBB_SnipVerkouden_Kahatsjoe_Loader";
    StateSaveRequest.SaveState(Actor.State);
  }
}
