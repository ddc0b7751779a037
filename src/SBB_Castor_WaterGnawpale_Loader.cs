/*
 * Active from the moment dialog BA4_SchrijfwijzeKnaagpaal finishes until quest BA4_MakeNibblePale
 * completes. The actor is placed in the Curon scene, and IsReadyForNextBehaviour never reports
 * ready.
 */
using Lornevel.Story;

public class SBB_Castor_WaterGnawpale_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeKnaagpaal) && !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_MakeNibblePale);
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
    // Once the use icon dialog BA4_TEnCUseIconKnaagpaal has finished, Castor spawns at
    // CastorNibblePale; before that, at Castor.
    Actor.State.SpawnPoint = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaal) ? "CastorNibblePale" : "Castor";
    Actor.State.CurrentDialog = DialogNames.BA4_TEnCUseIconKnaagpaal;
    Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Castor_WaterGnawpale" : string.Empty;
  }
  public override void SetNextStoryState()
  {
  }
}
