/*
 * A backpack target accepts a Pie, and the pick is checked for both FirePepper and Garlic
 * decorations. A correct pie completes the BakedFirePepperPie condition and is removed from the
 * backpack; a dialog and a loader check follow in the callback on ipp.ssr. A wrong pie plays a
 * different dialog and the target is recreated for another try.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using System.Linq;

public class SBV_Verna_WaitingForPie : StoryBehaviour
{
    #region Private Constants

    private static readonly string[] neededDecos = new[] { "FirePepper", "Garlic" };

    #endregion

    private BackpackItemTarget target;

    #region Private methods

    protected override void DoInit()
    {
        CreateTarget();
    }

    private void CreateTarget()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Pie);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.StartDialog(DialogNames.VA3_VernaGeeftMissieVuurpepertaart);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);
        
        if (IsCorrectPie(ipp.pickedItem))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA3_BakeFirePepperPie, QuestConditions.VA3_BakeFirePepperPie.BakedFirePepperPie, ipp.ssr);
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
            // The dialog and loader check wait for the callback on ipp.ssr, the same object passed
            // to the quest and backpack calls above.
            ipp.ssr.AddCallback((result) =>
                                {
                                    GameController.Story.StartDialog(DialogNames.VA3_VernaUseIconVuurpepertaart);
                                    Actor.ForceLoaderCheck();
                                });
        }
        else
        {
            GameController.Story.StartDialog(DialogNames.VA3_VernaVerkeerdeTaart);

            CreateTarget();
            
        }
    }
    
    private bool IsCorrectPie(Actor pie)
    {
        // Works on a copy so neededDecos stays intact. For example, decos Garlic, Sugar,
        // FirePepper empty the copy and return true. Garlic twice leaves FirePepper and returns
        // false, and an empty deco list also returns false.
        var decos = new List<string>(neededDecos);
        JSONArray decosList = pie.State.GetObject("piedata").GetArray("deco");
        for ( int i = 0, n = decosList.Length; i < n; i++ )
        {
            string id = decosList[i].Obj.GetString("id");
            if (decos.Contains(id))
            {
                decos.Remove(id);
            }

            if (decos.Count == 0)
            {
                break;
            }
        }
        return decos.Count == 0;
    }
    #endregion
}
