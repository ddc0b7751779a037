/*
 * GoatGies behaviour for the bath. Init adds a BackpackItemTarget that accepts the goatee scissors
 * at the use-icon anchor, and clicking in range plays the mission-done dialog. OnItemPicked
 * destroys that target, removes the goatee skin and model, plays the second scissors dialog and
 * asks the actor to re-check its loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_GoatGies_InsideDroedelbath : StoryBehaviour
{
    private static readonly string NoGoatee = "NoGoatee";

    private BackpackItemTarget target;

    private GoatGies goatGies;

    protected override void DoInit()
    {
        goatGies = GetComponent< GoatGies >();

        CreateIconIfNeeded();
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog( DialogNames.QA3_GeitGiesMissieDone );
    }

    private void CreateIconIfNeeded()
    {
        if( target != null )
        {
            return;
        }

        target = gameObject.AddComponent< BackpackItemTarget >();
        target.Init( Info.UseIconAnchor, ActorId.GoateeScissors );
    }

    private void OnItemPicked( ItemPickedParams pickedParams )
    {
        UnityEngine.Object.Destroy( target );
        goatGies.SetSkin( NoGoatee );
        goatGies.SetGoatee( false );
        GameController.Story.DialogMan.StartDialog( DialogNames.QA3_GeitGiesUseIconSikkenschaarTwee );
        Actor.ForceLoaderCheck();
    }
}
