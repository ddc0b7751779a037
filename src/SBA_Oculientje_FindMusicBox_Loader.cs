/*
 * Puts Oculientje in the classroom with the music box dialog on click until act 2 begins, then
 * hands over to the act 2 start loader.
 */
using Lornevel.Story;

public class SBA_Oculientje_FindMusicBox_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Oculientje_StartAct2_Loader).Name; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "OculientjeClassroomIdleSpawn";

        var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParameters.OnClickDialog = DialogNames.AA1_OculientjeMusicBox;
        // Highlighted only until the music box dialog has been finished once, and the highlight is
        // dropped as soon as the dialog plays.
        behaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(behaviourParameters.OnClickDialog);
        behaviourParameters.DisableHighlightOnDialog = true;
    }
}
