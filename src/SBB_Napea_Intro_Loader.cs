/*
 * Places Napea at NapeaIntroSpawn in the Curon scene with her background dialog and intro
 * behaviour. It hands over to the DreamGuardian loader once BA1_FindMushroomTomte is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Napea_Intro_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_FindMushroomTomte); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.CurrentDialog = DialogNames.BA1_NapeaBackground;
        Actor.State.SpawnPoint = "NapeaIntroSpawn";
        Actor.State.CurrentBehaviour = "SBB_Napea_Intro";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Napea_DreamGuardian_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
