/*
 * Keeps the gorilla at its idle spawn on Cosmic Mountain for the rest of act 3. The monkey-in-tree
 * dialog is offered only while the mask dialog is unfinished and the mask is not in the backpack;
 * otherwise the behaviour is cleared.
 */
using Lornevel.Story;

public class SBA_GorillaGaston_MonkeyInTree_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_GorillaGaston_StartAct4_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            DialogManager dialogMan = GameController.Story.DialogMan;
            // True only when neither holds: once the mask dialog is finished or the mask is in the
            // backpack, the gorilla stops offering its dialog.
            return !(dialogMan.IsDialogFinished(DialogNames.AA3_ArasUseIconKosmonMask)
                || GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KosmonMask));
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "GorillaGastonIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_GastonMonkeyInTree;
            // Highlights only until the dialog has been heard once; after that, clicking still
            // plays it but without a highlight.
            behaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_GastonMonkeyInTree);
            behaviourParameters.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
