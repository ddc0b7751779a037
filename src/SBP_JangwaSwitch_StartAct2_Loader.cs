/*
 * Keeps the switch idle at JangwaSwitchSpawn until the PA2_ZolaMovesStone dialog is finished, then
 * moves to SBP_JangwaSwitch_PullSwitch_Loader. It listens for ended dialogs so the loader check is
 * forced the moment that dialog ends.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_JangwaSwitch_StartAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_JangwaSwitch_PullSwitch_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_ZolaMovesStone); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "JangwaSwitchSpawn";
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion

    #region events
    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Only the dialog that IsReadyForNextBehaviour tests forces the loader check; every other
        // ended dialog is ignored.
        if (args.dialog == DialogNames.PA2_ZolaMovesStone)
        {
            Actor.ForceLoaderCheck();
        }
    }
    #endregion
}
