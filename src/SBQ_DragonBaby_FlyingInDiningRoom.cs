/*
 * On init, starts the dragon baby's Flying animation and disables its nest, skipping either step
 * when that component is missing.
 */
using UnityEngine;

public class SBQ_DragonBaby_FlyingInDiningRoom : StoryBehaviour
{
    public SBQ_DragonBaby_FlyingInDiningRoom() 
    {

    }

    protected override void DoInit()
    {
        if (GetComponentInChildren<Animator>() != null)
			GetComponentInChildren<Animator>().SetTrigger("Flying");

        if (GetComponent<DragonBaby>() != null)
            GetComponent<DragonBaby>().SetNestEnabled(false);
    }
}
