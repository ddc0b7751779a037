/*
 * Places Korbin at KorbinSpawn in the Boomenie entrance scene with his mission dialog and the
 * SBB_Korbin_Intro behaviour. It hands over to the ForgetMeNot loader once the story act passes 1.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Korbin_Intro_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // For example, act 1 keeps this stage and act 2 advances it.
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.CurrentDialog = DialogNames.BA1_KorbinGeeftMissie;
        Actor.State.SpawnPoint = "KorbinSpawn";
        Actor.State.CurrentBehaviour = "SBB_Korbin_Intro";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Korbin_ForgetMeNot_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
