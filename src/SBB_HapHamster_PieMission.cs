/*
 * Runs HapHamster's candy-pie mission. Talking to him assigns BA1_MakeCandyPie and attaches a Pie
 * use target. Using a pie whose decorations include a candy bag removes it from the backpack and
 * plays a dialog. When that dialog ends, the LifeElixirRecipe actor is added to the backpack and
 * the target is removed. Completing the quest moves him to his cooking spawn and forces a loader
 * check.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBB_HapHamster_PieMission : StoryBehaviour
{
    /// <summary>
    /// Must match the name of an object in the scene; GameObject.Find on this name is dereferenced
    /// without a null check.
    /// </summary>
    private static readonly string IdleSpawnName = "HapHamsterCookingSpawn";

    private BackpackItemTarget target;

    /// <summary>
    /// The quest-completed listener lives for as long as the component is enabled. The dialog
    /// listeners, by contrast, are added per click or per pie use.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestComplete));
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestComplete));
    }

    protected override void DoInit()
    {
        QuestManager questMan = GameController.Story.QuestMan;

        // Until the quest is assigned, he is only highlighted and has no use target.
        if (!questMan.IsAssigned(QuestId.BA1_MakeCandyPie))
        {
            Actor.Highlighted = true;
            return;
        }

        CreateTarget();
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Both branches below share this handler. Which one runs depends on the dialog that just
        // ended, and each removes the listener itself.
        if (args.dialog == Actor.CurrentDialog)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
            GameController.Story.QuestMan.AssignQuest(QuestId.BA1_MakeCandyPie, args.ssr);

            // Highlight removal and target creation wait for the assignment's save to finish.
            args.ssr.AddCallback(qr =>
                {
                    Actor.Highlighted = false;
                    CreateTarget();
                });
        }

        if (args.dialog == DialogNames.BA1_UseIconSnoepjestaart)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
            Lornevel.Story.Actor recipeActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LifeElixirRecipe);
            recipeActor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

            // The target is destroyed only after the recipe's backpack save completes.
            args.ssr.AddCallback(result => Destroy(target));
        }
    }

    private void CreateTarget()
    {
        // This guard keeps a second BackpackItemTarget from being added if both DoInit and the
        // assignment callback reach here.
        if (target != null)
            return;

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Pie);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // If full pie not contains candy bag than display NoCandyDialog
        JSONArray decoPieces = ipp.pickedItem.State.GetObject("piedata").GetArray("deco");
        // Scans piedata.deco for an entry whose id equals the CandyBag enum name. For example, if
        // the second entry matches, the loop stops at i = 1, removes the pie and returns. If
        // nothing matches, it falls through to the no-candy dialog.
        for (int i = 0; i < decoPieces.Length; i++)
        {
            string pieId = decoPieces[i].Obj.GetString("id");
            if (pieId == ActorId.CandyBag.ToString())
            {
                GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

                // The dialog and its listener start only after the pie's removal has been saved.
                ipp.ssr.AddCallback(result =>
                    {
                        GameController.Story.DialogMan.StartDialog(DialogNames.BA1_UseIconSnoepjestaart);
                        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
                    });

                return;
            }
        }

        // The pie stays in the backpack in this case.
        GameController.Story.DialogMan.StartDialog(DialogNames.BA1_UseIconGeenSnoepjestaart);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.BA1_MakeCandyPie)
            return;

        // Snaps the actor to the cooking spawn at once. After the forced check, the loader's else
        // branch names the same spawn point.
        Transform spawnPoint = GameObject.Find(IdleSpawnName).transform;

        transform.position = spawnPoint.position;
        transform.rotation = spawnPoint.rotation;
        Actor.ForceLoaderCheck();
    }
}
