/*
 * Places Aras at the Kosmon office screen spawn with a click dialog, and becomes ready for
 * SBA_Aras_LookAtMask_Loader as soon as the Kosmon mask is in the backpack.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Aras_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Aras_LookAtMask_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KosmonMask); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "ArasNavigatiaLookingAtScreenSpawn";

        DefaultStoryBehaviourParameters behaviourParameters =
                ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        string dialogName = DialogNames.AA3_ArasTheNewKosmon;
        behaviourParameters.OnClickDialog = dialogName;
        // Aras is highlighted only until the new-Kosmon dialog has been finished once; later loads
        // leave him unhighlighted.
        behaviourParameters.HighlightOnStart =
            !GameController.Story.DialogMan.IsDialogFinished(dialogName);
        behaviourParameters.DisableHighlightOnDialog = true;
    }
}
