/*
 * Runs a trade with this actor. When the intro dialog ends, twelve copies of the acorn actor go
 * into the backpack and a drop target that accepts GoblinSalad appears. Dropping the salad removes
 * it, grants the bread recipe, completes the squirrels quest condition and starts
 * BA3_MEnKBroodbakken. When that dialog ends, the actor waits three seconds and walks to the
 * object named by WalktoNav. On arrival it starts the swingset animation and asks for a loader
 * check. Both dialogs report through the same OnDialogFinished listener, which each matching
 * branch removes.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;
public class SBB_Micky_TradeNuts : StoryBehaviour
{
    /// <summary>
    /// Name of the scene object whose position becomes the walk destination; it is looked up with
    /// GameObject.Find only when the walk starts.
    /// </summary>
    private static readonly string WalktoNav = "MickyNotBlocking";
    /// <summary>
    /// Number of acorn duplicates created and queued into the backpack on each AddNuts call.
    /// </summary>
    public static readonly int NbNuts = 12;
    
    /// <summary>
    /// Drop target added by CreateTarget and destroyed when the salad is picked.
    /// </summary>
    private BackpackItemTarget target;
    /// <summary>
    /// Set once WalkTo has been issued; from then on clicks no longer start any dialog.
    /// </summary>
    private bool walking;

    protected override void DoInit()
    {
        // If the intro dialog has already finished, the drop target is restored straight away,
        // without highlighting and without handing out nuts again.
        if (GameController.Story.DialogMan.IsDialogFinished(Actor.State.CurrentDialog))
        {
            CreateTarget();
            return;
        }
		
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        if (walking)
        {
            return;
        }

        // The listener is added only while the intro is unfinished, so replaying the dialog later
        // does not reach AddNuts.
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.State.CurrentDialog))
        {
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }

        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
	
    private void AddNuts(StateSaveRequest ssr)
    {
        // The acorn actor is the template; each pass duplicates it as a CollectibleItem for the
        // BoomenieWisdomField scene, initialises it in the current scene and queues it into the
        // backpack on the caller's save request.
        Actor goblin = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Acorn);
        for (int i = 0; i < NbNuts; ++i)
        {
            Actor newBall =
                GameController.Story.ActorMan.CreateDuplicate(goblin.Id,
                                                              typeof (CollectibleItem).ToString(),
                                                              goblin.ToString(),
                                                              GlobalNames.BoomenieWisdomFieldSceneName);
            newBall.Init(MonoSingleton<GameController>.Instance.CurrentScene);
            newBall.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        }

        // The salad target is created only after the nuts are queued, so the trade step follows
        // the hand-out.
        CreateTarget();
    }

    private void CreateTarget()
    {
        // Each call adds a new component; the target accepts only the GoblinSalad item at the use
        // icon anchor.
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.GoblinSalad);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        // The target is removed first, so the use icon no longer accepts a drop.
        Destroy(target);
        SaladReturned(pickedParams.pickedItem.Id);
    }

    private void SaladReturned(string saladId)
    {
        // One save request collects the salad removal, the recipe grant and the quest condition,
        // and a single Execute call commits them.
        StateSaveRequest ssr = new StateSaveRequest();
        GameController.Story.BackPack.Remove(saladId, ssr);

        Actor recipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeSquirrelBread);
        recipe.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

        GameController.Story.QuestMan.CompleteCondition(QuestId.BA3_HelpSquirrels,
                                                        QuestConditions.BA3_HelpSquirrels.Helpedsquirrels,
                                                        ssr);
        ssr.Execute();

        Actions.PressedButtonAction("RepairedSwing");
        // Reuses OnDialogFinished; its BA3_MEnKBroodbakken branch starts the walk.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.BA3_MEnKBroodbakken);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // The intro has ended: the highlight is removed and the nuts are queued on the dialog's
        // own save request.
        if (args.dialog == Actor.State.CurrentDialog)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
            AddNuts(args.ssr);
        }
        if (args.dialog == DialogNames.BA3_MEnKBroodbakken)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            StartCoroutine(WaitToWalk());
        }
    }

    IEnumerator WaitToWalk()
    {
        // During this three-second pause walking is still false, so clicks can still start the
        // current dialog.
        yield return new WaitForSeconds(3);
        controller.WalkTo(GameObject.Find(WalktoNav).transform.position);
        walking = true;
    }

    void OnStoppedMoving()
    {
        // On arrival, the SquirrelSwingset component on the Swingset instance plays its animation,
        // and the loader re-evaluates whether to advance.
        ActorManager am = GameController.Story.ActorMan;
        Actor swingActor = am.GetActorByStateId(InstanceIds.Swingset);
        SquirrelSwingset swing = swingActor.ActorInstance.GetComponent<SquirrelSwingset>();
        swing.PlaySwingsetAnimation(true);
        Actor.ForceLoaderCheck();
    }
}
