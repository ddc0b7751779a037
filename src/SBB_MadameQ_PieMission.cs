/*
 * Runs Madame Q's pie quest through a dialog and a backpack drop target. Clicking her plays her
 * current dialog; when it ends, BA5_AttractBears is assigned, the RecipeHoneyPie item is handed
 * over if missing, and a drop target for Pie items is attached once the save request calls back. A
 * dropped pie is accepted only if its decos include every id in neededPieDecos. It is then swapped
 * for the ScrewOfVitality, the MadeCake condition is completed, and a closing dialog plays; when
 * that dialog ends, a loader check is forced.
 */
using Lornevel;
using Lornevel.Story;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SBB_MadameQ_PieMission : StoryBehaviour
{
    /// <summary>
    /// Order doesn't matter and extra decos are allowed: HoneyPot, Raisin, WhippedCream plus any
    /// fourth id passes, while HoneyPot and Raisin alone fail.
    /// </summary>
    public static readonly string[] neededPieDecos = new string[] { "HoneyPot", "Raisin", "WhippedCream" };
    BackpackItemTarget target;

    protected override void DoInit()
    {
        // Before the quest exists she is only highlighted to draw the first click; once it is
        // assigned, a reload goes straight to showing the drop target.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA5_AttractBears))
        {
            Actor.Highlighted = true;
        }
        else
        {
            AddUseIcon();
        }
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // This is the closing dialog started by OnItemPicked, so stop listening and let the loader
        // re-evaluate with the updated quest state.
        if (args.dialog == DialogNames.BA5_MQUseIconHoningtaart)
        {
            Messenger.RemoveListener(Messages.DialogEnded, OnDialogFinished);
            Actor.ForceLoaderCheck();
        }

        if (args.dialog == Actor.CurrentDialog)
        {
            Actor.Highlighted = false;
            Messenger.RemoveListener(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.QuestMan.AssignQuest(QuestId.BA5_AttractBears, args.ssr);

            // The recipe is given only once; if a copy is already in the backpack, nothing is
            // added and AddUseIcon is not called from this path.
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RecipeHoneyPie))
            {
                Actor a = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeHoneyPie);
                a.AddToBackPack(args.ssr);
                // The icon is added in the callback of the same save request that carries the
                // quest assignment and the recipe.
                args.ssr.AddCallback(result =>
                {
                    AddUseIcon();
                });
            }
        }
    }

    void AddUseIcon()
    {
        // Both DoInit and the save callback can call this, and the guard keeps a second
        // BackpackItemTarget from being attached.
        if (target != null )
        {
            return;
        }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Pie);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        // Collects the "id" string of each entry in the picked item's piedata.deco array.
        IEnumerable<string> pieItems = ipp.pickedItem.State.GetObject("piedata").GetArray("deco").Select(deco => deco.Obj.GetString("id"));
        if (neededPieDecos.All(deco => pieItems.Contains(deco)))
        {
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

            Actor screwOfVitalityActor = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.ScrewOfVitality);
            screwOfVitalityActor.AddToBackPack(ipp.ssr);

            var backpackRecipes = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.RecipeHoneyPie);

            foreach (var brActor in backpackRecipes)
            {
                // Each recipe copy in the backpack is made discardable by hand, and its state
                // joins the same save request so the flag is persisted.
                brActor.State.SetBool("discardbyhandenabled", true);
                ipp.ssr.Add(brActor.State);
            }

            Destroy(target);

            // Re-subscribes so OnDialogFinished sees the end of the closing dialog started below.
            Messenger.AddListener(Messages.DialogEnded, OnDialogFinished);

            GameController.Story.QuestMan.CompleteCondition(QuestId.BA5_AttractBears, QuestConditions.BA5_AttractBears.MadeCake, ipp.ssr);
            GameController.Story.DialogMan.StartDialog(DialogNames.BA5_MQUseIconHoningtaart);
        }
        else
        {
            // For a wrong pie, the item stays in the backpack and the drop target stays attached,
            // so the player can try again.
            GameController.Story.DialogMan.StartDialog(DialogNames.BA5_MQVerkeerdeTaart);
        }
    }
}
