/*
 * Once DA5_OntmoetingSnorduif is finished, places Speurneus at SpeurneusSpawn in
 * DierieAct5BathHouseSceneName with DA5_DealSpeurneus_SubmissieWaterballonnen. When the scene's
 * "startedminigame" flag is set, it hands over to SBD_Sp0rn0s_GivesFeedback_Loader and saves.
 */
using Lornevel.Story;

public class SBD_Sp0rn0s_LostTelepolser_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5BathHouseSceneName;
        Actor.State.SpawnPoint = "SpeurneusSpawn";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_LostTelepolser";
        Actor.State.CurrentDialog = DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBD_Sp0rn0s_GivesFeedback_Loader";

        new StateSaveRequest(Actor.State).Execute();
    }

    protected override bool ActiveInStory
    {
        get
        {
            // The pigeon intro's dialog gates this step, and finishing this loader's dialog in
            // turn readies the pigeon intro loader.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct5BathHouseSceneName).GetBool("startedminigame");
        }
    }
}
