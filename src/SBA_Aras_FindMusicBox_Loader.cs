/*
 * Places Aras at the office screen with the music-box dialog on click. It hands over to the
 * act-two loader once the story passes act 1.
 */
using Lornevel.Story;

public class SBA_Aras_FindMusicBox_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    protected override string NextStoryStateLoader => "SBA_Aras_StartAct2_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "ArasNavigatiaLookingAtScreenSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        var dialogName = DialogNames.AA1_ArasMusicBox;
        parameters.OnClickDialog = dialogName;
        // Highlight shows only until the music-box dialog has been finished once.
        parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(dialogName);
        parameters.DisableHighlightOnDialog = true;
    }
}
