/*
 * Lets the player hand Yuki a pie. Init adds a BackpackItemTarget for Pie at the use-icon anchor,
 * and a click in range plays the actor's current dialog. A picked pie is accepted only if its
 * piedata deco list contains every id in neededPieDecos. The condition is then completed and the
 * pie removed through the item's save request, whose callback plays VA2_YukiUseIconSushitaart and
 * checks the loader.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class SBV_Yuki_WaitingForAnotherSushiPie : StoryBehaviour
{
    private static readonly ActorId UseIconItem = ActorId.Pie;
    private static readonly string[] neededPieDecos = { "Wasabi", "Rice", "Tuna", "Salmon" };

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
        List<string> decoIds = new List<string>();

        JSONArray decoJSON = ipp.pickedItem.State.GetObject("piedata").GetArray("deco");

        for (int i = 0; i < decoJSON.Length; i++)
        {
            // Only each deco's id is collected, so duplicates and extra decorations do not matter.
            decoIds.Add(decoJSON[i].Obj.GetString("id"));
        }

        //We checken of de deco lijst de needed decoIds bevat
        bool correctPie = true;
        // For example, Wasabi, Rice, Tuna, Salmon and one more deco pass, while a pie without Tuna
        // fails at the third check.
        for (int i = 0; i < neededPieDecos.Length; i++)
        {
            if (!decoIds.Contains(neededPieDecos[i]))
            {
                correctPie = false;
                break;
            }
        }

        if (correctPie)
        {
            Destroy(target);

            GameController.Story.QuestMan.CompleteCondition(QuestId.VA2_TakeCareOfTemperature, QuestConditions.VA1_MakePieAndShakeForYuki.SushiPie, ipp.ssr);
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
            ipp.ssr.AddCallback((AnimalCatcherResult) => 
            {
				GameController.Story.DialogMan.StartDialog(DialogNames.VA2_YukiUseIconSushitaart);
				Actor.ForceLoaderCheck();
			});
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.VA2_YukiUseIconVerkeerdeSushitaart);
        }
    }
}
