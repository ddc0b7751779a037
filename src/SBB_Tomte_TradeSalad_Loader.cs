/*
 * Places Tomte in the lazy beehive scene at TomteInsideJacuzziSpawn. It is active once dialog
 * BA3_MEnKGeeftMissieNoten has finished and the salad's state has no saladTraded value; otherwise
 * the dialog and behaviour are cleared. Once the act exceeds 3, SetNextStoryState switches to
 * SBB_Tomte_GarbageCleaning_Loader and saves the actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_TradeSalad_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      // Here the flag is tested with HasValue, while the behaviour reads it with GetBool.
      return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_MEnKGeeftMissieNoten)
        && !GameController.Story.ActorMan.GetActorByStateId(InstanceIds.GoblinSalad).State.HasValue("saladTraded");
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
    Actor.State.CurrentScene = GlobalNames.BoomenieLazyBeehiveSceneName;
    Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_TomteNotenWisselen : string.Empty;
    Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Tomte_TradeSalad" : string.Empty;
    Actor.State.SpawnPoint = "TomteInsideJacuzziSpawn";
  }
  public override void SetNextStoryState()
  {
    Actor.State.Loader = "SBB_Tomte_GarbageCleaning_Loader";
    StateSaveRequest.SaveState(Actor.State);
  }
}
