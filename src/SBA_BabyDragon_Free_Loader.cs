/*
 * Places the baby dragon at the jungle tree on Cosmic Mountain with a highlighted DragonFree click
 * dialog. That dialog finishing is what makes this loader ready. A dialog-ended listener
 * re-initializes the actor as soon as that dialog ends. When advancing, the prefab is switched to
 * the nest version before the base transition runs.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_BabyDragon_Free_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_BabyDragon_BackHome_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_DragonFree);
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        this.Actor.State.SpawnPoint = "BabyDragonJungleTreeIdleSpawn";

        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA5_DragonFree;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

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
        // Dialog names are compared directly, and any other dialog that ends is ignored.
        if (args.dialog == DialogNames.AA5_DragonFree)
        {
            this.Actor.ForceInitialize();
        }
    }

    public override void SetNextStoryState()
    {
        // Set before calling the base, so the prefab change is already on the state when the base
        // method runs.
        this.Actor.State.Prefab = "DragonBabyInNest";
        base.SetNextStoryState();
    }
}
