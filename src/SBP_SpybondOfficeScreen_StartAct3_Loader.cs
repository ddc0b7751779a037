/*
 * Keeps the screen's scene and spawn point fixed with an empty behaviour, and names the Eldur info
 * loader as next once the ready check passes.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// The screen idles until the Cyrimex school discovery dialog is finished.
/// </summary>
public class SBP_SpybondOfficeScreen_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_MQDiscoversCyrimexSchool);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_SpybondOfficeScreen_ShowEldurInfo_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieOfficeSpybond;
        Actor.State.SpawnPoint = "SpybondOfficeScreeenSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        // Listens for dialog ends so that the discovery dialog finishing forces a loader
        // evaluation at once, and the ready check sees it right away; OnDestroy removes the
        // listener.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA3_MQDiscoversCyrimexSchool)
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
    }
}
