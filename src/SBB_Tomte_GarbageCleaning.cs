/*
 * Tomte's dialog hands out the waterfall cleaning quest. OnDialogFinished reads the dialog's
 * ending, and on the first qualifying ending it adds three things to the dialog's save request:
 * the quest, a Curon scene counter and every trash heap's cleanable flag.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_GarbageCleaning : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;

        // Only endings past node 30 assign the cleaning quest, and only while it is not assigned
        // yet, so talking again keeps the cleaning progress. Other endings just clear the highlight.
        if (args.node > 30 && !GameController.Story.QuestMan.IsAssigned(QuestId.BA4_CleanWaterfall))
        {
            GameController.Story.QuestMan.AssignQuest(QuestId.BA4_CleanWaterfall, args.ssr, null);
            var sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.BoomenieCuronSceneName);
            // The counter starts at 21 in the Curon scene state, which goes onto args.ssr
            // alongside the quest assignment.
            sceneState.SetNumber("disposedGarbage", 21);
            args.ssr.Add(sceneState);

            // Select is lazy, so each actor is looked up as the loop runs; each heap is flagged
            // "canBeCleaned" and its state joins the same request, and an empty TrashHeaps list
            // adds nothing.
            var trashHeaps = InstanceIds.TrashHeaps.Select(id => GameController.Story.ActorMan.GetActorByStateId(id));
            foreach (var trashHeap in trashHeaps)
            {
                trashHeap.State.SetBool("canBeCleaned", true);
                args.ssr.Add(trashHeap.State);
            }
        }
    }
}
