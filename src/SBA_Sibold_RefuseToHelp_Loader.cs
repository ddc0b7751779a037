/// <summary>
/// Has Sibold refuse to help at the Onsen jacuzzi through a click dialog. No finished-dialog check
/// is made, so the highlight is set on every load. Once Balthasar's ship reminder dialog is
/// finished, SBA_Sibold_GiveQuestGetSnowMonkeysOut_Loader becomes ready.
/// </summary>
public class SBA_Sibold_RefuseToHelp_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Sibold_GiveQuestGetSnowMonkeysOut_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_BalthasarReminderFixShip); } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SiboldOnsenJacuzziSpawn";

        var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParam.OnClickDialog = DialogNames.AA3_SiboldRefusesHelp;
        behaviourParam.HighlightOnStart = true;
        behaviourParam.DisableHighlightOnDialog = true;
    }
}
