/*
 * Places Blato at spawn point Blato in the wisdom field scene with dialog BA4_BlatoStembandOlie.
 * The behaviour name is set only while quest BA4_GetChordOilKwiet is assigned and that dialog has
 * not finished. IsReadyForNextBehaviour always returns false, and SetNextStoryState leaves the
 * state untouched.
 */
using Lornevel.Story;

public class SBB_Blato_GetChordOil_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      return GameController.Story.QuestMan.IsAssigned(QuestId.BA4_GetChordOilKwiet) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_BlatoStembandOlie);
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
    Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
    Actor.State.CurrentDialog = DialogNames.BA4_BlatoStembandOlie;
    Actor.State.SpawnPoint = "Blato";
    Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Blato_GetChordOil" : string.Empty;
  }
  public override void SetNextStoryState()
  {
  }
}
