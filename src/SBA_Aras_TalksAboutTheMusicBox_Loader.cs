/*
 * Places Aras at the reading spawn in the Kosmon office. Until the music-box memories dialog has
 * finished, clicking him plays that dialog with a highlight that clears when it starts. After that
 * dialog, he has no behaviour. From act 3 the next loader takes over.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Aras_TalksAboutTheMusicBox_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_Aras_StartAct3_Loader"; } }
    protected override bool ActiveInStory
    {
        get
        {
            // The dialog's own finished flag decides activity, so hearing it once ends the active
            // state.
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_ArasMemoriesMusicBox);
        }
    }
    public override bool IsReadyForNextBehaviour
	{
		get { 
			return GameController.Story.CurrentAct >= 3;
		}
	}
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "ArasNavigatiaReadingSpawn";
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            parameters.OnClickDialog = DialogNames.AA2_ArasMemoriesMusicBox;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        } else {
            Actor.State.CurrentBehaviour = string.Empty;
        }
	}
}
