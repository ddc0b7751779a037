/*
 * While the band prop is not in the backpack, the frog stands at its music spawn on Cosmic
 * Mountain and its click dialog hands that prop over. Once the prop is held, the frog is taken out
 * of every scene. The stage ends when the Calypso bar action plan quest is completed.
 */
using Lornevel.Story;

public class SBA_FrogKendrick_CanGoInBackPack_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_FrogKendrick_PlayingAtCalypsosBar_Loader";

    protected override bool ActiveInStory
    {
        get
        {
            // Reads the backpack each time it is asked, so the result turns false as soon as the
            // prop has been given.
            return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FrogBandProp);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar);
        }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
            Actor.State.SpawnPoint = "FrogKendrickPlayingMusicSpawn";

            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_FrogKendrickPlayForCalypso;
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.DisableHighlightOnDialog = true;
            // Forcing the loader after the dialog runs SetActiveStoryState again, which then takes
            // the else branch because the prop is now in the backpack.
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            behaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.FrogBandProp);

            Actor.State.CurrentBehaviour = "SBA_FrogKendrick_CanGoInBackPack";
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
