/*
 * Story behaviour in which the monocle waits for a specific cocktail. DoInit adds a backpack item
 * target that accepts cocktails. A picked drink that passes IsMonoctail is removed from the
 * backpack, completes a quest condition and starts a dialog. When that dialog ends, the waypoint
 * follower stops and the actor teleports, forcing a loader check. A drink that fails the check
 * plays a can't-use oneliner and leaves the target in place.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class SBQ_Monocle_ReceiveMonoctail : StoryBehaviour
{
    private BackpackItemTarget target;
    private static readonly string cocktailParticle = "KissOculientje";

    /// <summary>
    /// Both decorations must be present; their order does not matter and extra decorations are
    /// allowed.
    /// </summary>
    private static readonly string[] neededCocktailDecos = { "cucumber", "cinnamonStick" };

    protected override void DoInit()
    {
        CreateTargetIfNeeded();
        GetComponent<MonocleChargeElectronicsModule>().enabled = false;
    }

    private void CreateTargetIfNeeded()
    {
        // This guard keeps a repeated DoInit from adding a second target.
        if (target != null)
        {
            return;
        }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Cocktail);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        if (!IsMonoctail(ipp.pickedItem))
        {
            PlayerOneliners.SpeakOneliner(OnelinerCatagory.CantUse);
            return;
        }

        Destroy(target);

        GetComponent<BackpackItemTarget>().usableActorIds = new int[0];

        // The backpack removal and the quest condition use the picked item's save request, so both
        // changes are recorded in the same request.
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.QA4_HelpKwoet, QuestConditions.QA4_HelpKwoet.HelpedKwoet, ipp.ssr);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        GameController.Story.DialogMan.StartDialog(DialogNames.QA4_MonocleUseIconMonoctail);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA4_MonocleUseIconMonoctail)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        
        GetComponent<WaypointFollower>().StopTraversal(true);
        InitiateTeleport(Actor.ForceLoaderCheck);
    }

    /// <summary>
    /// Returns true only when the deco array holds every needed id and the particles array contains
    /// the required particle. For example, decos [cucumber, ice, cinnamonStick] empty the needed
    /// list at the third entry. Decos [cucumber] leave cinnamonStick outstanding and return false
    /// before the particles are read.
    /// </summary>
    private bool IsMonoctail(Actor drink)
    {
        var drinkdata = drink.State.GetObject("cocktaildata");
        var decos = drinkdata.GetArray("deco");
        var stillNeededDecos = new List<string>(neededCocktailDecos);
        var numberOfDecos = decos.Length;
        for (int i = 0; i < numberOfDecos; i++)
        {
            var decoId = decos[i].Obj.GetString("id");
            if (stillNeededDecos.Contains(decoId))
            {
                stillNeededDecos.Remove(decoId);
            }

            if (stillNeededDecos.Count == 0)
            {
                break;
            }
        }

        if (stillNeededDecos.Count > 0)
        {
            return false;
        }

        // A drink with no particles key is rejected instead of being read.
        if (!drinkdata.ContainsKey("particles"))
        {
            return false;
        }

        var particles = drinkdata.GetArray("particles");
        // The deco counter variable is reused here to hold the length of the particles array.
        numberOfDecos = particles.Length;
        for(int i = 0; i < numberOfDecos; i++)
        {
            if (particles[i].Str == cocktailParticle)
            {
                return true;
            }
        }
            
        return false;
    }
}
