/*
 * Yuki waits for a cocktail. A BackpackItemTarget accepts Cocktail items, and a click in range
 * starts the actor's current dialog. When a cocktail is dropped, its "cocktaildata" is read for
 * decoration ids and particle names. A FirePepper decoration together with PiriPiriSauce particles
 * starts the fire cocktail dialog, adds two fire stones, completes the FireCocktail conditions of
 * both quests and removes the cocktail. Removal of the target and the loader check wait for the
 * save. Any other cocktail gets the wrong-cocktail dialog and stays in the backpack.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using UnityEngine.EventSystems;

public class SBV_Yuki_WaitForShake : StoryBehaviour
{
    private const string FirePepper = "FirePepper";
    private const string PiriPiriSauce = "PiriPiriSauce";
    private const ActorId UseIconItem = ActorId.Cocktail;

    BackpackItemTarget target;

    protected override void DoInit()
    {
        CreateTargetIfNeeded();
    }

    void CreateTargetIfNeeded()
    {
        // The guard keeps repeated init from adding a second target component.
        if (target != null)
            return;

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Cocktail);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        List<string> deco = new List<string>();
        List<string> particles = new List<string>();

        JSONObject coctailData = ipp.pickedItem.State.GetObject("cocktaildata");

        JSONArray decos = coctailData.GetArray("deco");
        // The "deco" array may be absent and is then skipped. The particles list is guarded with
        // ContainsKey instead.
        if (decos != null)
        {
            for (int i = 0; i < decos.Length; i++)
            {
                deco.Add(decos[i].Obj.GetString("id"));
            }
        }

        if (coctailData.ContainsKey("particles"))
        {
            JSONArray parts = coctailData.GetArray("particles");
            for (int i = 0; i < parts.Length; i++)
            {
                particles.Add(parts[i].Str);
            }
        }

        // Both parts are required; for example, a FirePepper decoration without PiriPiriSauce
        // particles gets the wrong-cocktail dialog.
        if (deco.Contains(FirePepper) && particles.Contains(PiriPiriSauce))
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.VA1_YukiUseIconVuurcocktail);
            AddFireStonesToBackpack(ipp.ssr);
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA1_MakeFirecocktailYuki, QuestConditions.VA1_MakePieAndShakeForYuki.FireCocktail, ipp.ssr);
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA1_MakePieAndShakeForYuki, QuestConditions.VA1_MakePieAndShakeForYuki.FireCocktail, ipp.ssr);
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
            // Waits for the save, so the target is removed and the loader reevaluated only after
            // the quests and backpack are stored.
            ipp.ssr.AddCallback(delegate(StateSaveRequest result)
            {
                Destroy(target);
                Actor.ForceLoaderCheck();
            });
            
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.VA1_YukiUseIconFouteCocktail);
        }
    }

    /// <summary>
    /// Adds two fire stones, each a new actor made from the template found by object id and put
    /// into the backpack within the same request.
    /// </summary>
    private void AddFireStonesToBackpack(StateSaveRequest request)
    {
        Actor fireStone = GameController.Story.ActorMan.FindActorByObjectId(ActorId.FireStone);
        fireStone = GameController.Story.ActorMan.CreateNewActor(fireStone);
        fireStone.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);

        fireStone = GameController.Story.ActorMan.FindActorByObjectId(ActorId.FireStone);
        fireStone = GameController.Story.ActorMan.CreateNewActor(fireStone);
        fireStone.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
    }
}
