/*
 * On init, gives the GoatGies component the NoGoatee skin and hides its goatee.
 */
using UnityEngine;

public class SBQ_GoatGies_ChillingInDroedelbath : StoryBehaviour
{
    private static readonly string NoGoatee = "NoGoatee";

    private GoatGies goatGies;

    protected override void DoInit()
    {
        goatGies = GetComponent< GoatGies >();
        goatGies.SetSkin( NoGoatee );
        goatGies.SetGoatee( false );
    }
}
