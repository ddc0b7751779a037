/*
 * When the VA2_HapAppelmoes dialog ends, reloads every actor with the AppleSaucePot object id,
 * passing the dialog's save request along; other dialogs are ignored.
 */
using System.Linq;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Scripting;

[Preserve]
public class SBV_HapHamster_WantsToHelpWithAppleSauce : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.VA2_HapAppelmoes) return;
        
        // Reload the pot objects so that they don't show the steam animation anymore
        var applesaucePots = GameController.Story.ActorMan.FindActorsByObjectId(ActorId.AppleSaucePot);
        foreach (Actor pot in applesaucePots.ToArray())        
        {
            var actorObject = pot.ActorInstance;
            // Pots without a spawned instance are skipped, so only pots currently in the scene are
            // reloaded.
            if (actorObject != null)
            {
                actorObject.GetComponent<SBV_AppleSauceSpot_IngedrientGathering>().ReloadPot(args.ssr, true);
            }
        }
    }
}
