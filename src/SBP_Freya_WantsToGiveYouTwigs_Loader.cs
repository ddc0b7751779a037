/*
 * Places Freya's actor in the GlobalNames.PlanetapieMetsaCyrimexschool scene. While the
 * twig-giving dialog is unfinished, it sets up a default story behaviour whose click dialog hands
 * over two twigs. After that dialog it gives the actor no behaviour. The hand-over to the act-five
 * loader waits until the story's act passes 4.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// This behaviour instantiates a standard behaviour.
/// </summary>
public class SBP_Freya_WantsToGiveYouTwigs_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Freya_StartAct5_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Strictly greater than 4, so act 4 keeps this loader and act 5 hands over.
            return GameController.Story.CurrentAct > 4; 
        }
    }
    
    protected override bool ActiveInStory
    {
        get{
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_FreyaGivesTwigs);
        }
    }
    
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "FreyaSpawn";
        
        // Checked on every setup, so a replay after the dialog takes the else branch.
        if(ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            parameters.OnClickDialog = DialogNames.PA4_FreyaGivesTwigs;
            
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;

            // Added twice on purpose in effect: each call queues one twig, so the player receives
            // two.
            parameters.ActionsOnDialog.AddItemToGive(ActorId.Twig);
            parameters.ActionsOnDialog.AddItemToGive(ActorId.Twig);
            
            // Asks for a loader evaluation after the dialog, which then finds ActiveInStory false.
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        } else {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
