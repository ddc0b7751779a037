/*
 * Active once the bath house scene state has "startedminigame" set, it spawns Speurneus at
 * SpeurneusSpawn with DA5_SubmissieWaterballonnen. When the dialog state has "finishedendnode", it
 * hands over to SBD_Sp0rn0s_OpenApenSalon_Loader and saves.
 */
using Lornevel.Story;

public class SBD_Sp0rn0s_GivesFeedback_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5BathHouseSceneName;
        Actor.State.SpawnPoint = "SpeurneusSpawn";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_GivesFeedback";
        Actor.State.CurrentDialog = DialogNames.DA5_SubmissieWaterballonnen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBD_Sp0rn0s_OpenApenSalon_Loader";

        new StateSaveRequest(Actor.State).Execute();
    }

    protected override bool ActiveInStory
    {
        get
        {
            // The same flag readies SBD_Sp0rn0s_LostTelepolser_Loader, so this loader takes over
            // as that one finishes.
            return GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct5BathHouseSceneName).GetBool("startedminigame");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.GetDialogState(DialogNames.DA5_SubmissieWaterballonnen).GetBool("finishedendnode");
        }
    }
}
