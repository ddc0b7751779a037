/*
 * Active once quest BA3_NurseSickDragon is completed; before that, the actor gets no dialog and
 * SBB_Sp0rn0s_SickIdle. In both cases it uses SpeurneusSickSpawn in the Kosmon office. Once the
 * act exceeds 3, SetNextStoryState switches to SBB_Speurneus_PinCode_Loader and saves the actor
 * state.
 */
using Lornevel.Story;

public class SBB_Sp0rn0s_SpybondPapers_Loader : StoryBehaviourLoader
{
  protected override bool ActiveInStory
  {
    get
    {
      return GameController.Story.QuestMan.IsCompleted(QuestId.BA3_NurseSickDragon);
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
    Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_SpeurneusGeeftMissiePapieren : string.Empty;
    Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
    Actor.State.SpawnPoint = "SpeurneusSickSpawn";
    Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Sp0rn0s_SpybondPapers" : "SBB_Sp0rn0s_SickIdle";
  }
  public override void SetNextStoryState()
  {
    Actor.State.Loader = "SBB_Speurneus_PinCode_Loader";
    StateSaveRequest.SaveState(Actor.State);
  }
}
