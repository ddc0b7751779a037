/*
 * Waits for a Cocktail from the backpack and checks its decorations. A cocktail whose deco list
 * holds iceCube, FirePepper and orange completes the LavaCocktail condition of
 * VA4_MakeFirecocktail and is removed. After the save request finishes, the target goes away, a
 * dialog plays and the loader is re-checked. Any other cocktail only plays the wrong-cocktail
 * dialog, and the target stays.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

public class SBV_VulkamaCocktail_WaitingForCocktail : StoryBehaviour
{
    private static readonly string[] neededCocktailDecos = { "iceCube", "FirePepper", "orange" };
    private static readonly ActorId UseIconItem = ActorId.Cocktail;

    private BackpackItemTarget target;

    protected override void DoInit()
    {
        CreateTargetIfNeeded();
    }

    private void CreateTargetIfNeeded()
    {
        if (target != null) return;
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, UseIconItem);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Check if the cocktail has the ingredient
        List<string> deconames = new List<string>();
        // Expects the picked item's state to hold a cocktaildata object; a missing deco array
        // leaves deconames empty, so the cocktail is judged wrong.
        JSONObject cocktaildata = ipp.pickedItem.State.GetObject("cocktaildata");
        JSONArray deco = cocktaildata.GetArray("deco");

        if (deco != null)
        {
            for (int i = 0; i < deco.Length; i++)
            {
                deconames.Add(deco[i].Obj.GetString("id"));
            }
        }

        bool cocktailIsRight = true;

        // Every needed id must be present, in any order, and extra decorations are allowed. For
        // example, orange, iceCube, FirePepper, mint passes, while iceCube, orange fails on
        // FirePepper. Contains compares case-sensitively.
        for (int i = 0; i < neededCocktailDecos.Length; i++)
        {
            if (!deconames.Contains(neededCocktailDecos[i]))
            {
                cocktailIsRight = false;
                break;
            }
        }

        if (cocktailIsRight)
        {
            GameController.Story.QuestMan.CompleteCondition(
                QuestId.VA4_MakeFirecocktail, QuestConditions.VA4_MakeFirecocktail.LavaCocktail, ipp.ssr);

            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

            ipp.ssr.AddCallback(
                (StateSaveRequest result) =>
                    {
                        Destroy(target);
                        GameController.Story.DialogMan.StartDialog(DialogNames.VA4_VulkamaCocktailUseIconVuurcocktail);
                        Actor.ForceLoaderCheck();
                    });
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.VA4_VulkamaCocktailFouteVuurcocktail);
        }

    }
}
