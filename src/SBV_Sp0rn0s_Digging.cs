/*
 * After the base init, starts the required Sp0rn0s component digging with a shovel once dialog
 * VA2_SpeurneusUseIconSchop has finished, and without one before that.
 */
using UnityEngine;

[RequireComponent(typeof(Sp0rn0s))]
public class SBV_Sp0rn0s_Digging : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();

        Sp0rn0s sp0rn = GetComponent<Sp0rn0s>();
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_SpeurneusUseIconSchop))
        {
            sp0rn.StartDiggingWithShovel();
        }
        else
        {
            sp0rn.StartDiggingWithoutShovel();
        }
    }
}
