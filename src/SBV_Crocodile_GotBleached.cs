/*
 * Shows the crocodile in white while this behaviour runs and switches it back to the default
 * colour after the item is used on it.
 */
using UnityEngine;
using Lornevel.Story;

public class SBV_Crocodile_GotBleached : DefaultStoryBehaviour
{
    private CrocodileColorChangeBehaviour _colorChangeBehaviour;

    override protected void DoInit()
    {
        base.DoInit();
        // Cached here because AfterItemPickedActions uses the same component later.
        _colorChangeBehaviour = GetComponent<CrocodileColorChangeBehaviour>();
        _colorChangeBehaviour.SetColorCrocodile(CrocodileColorChangeBehaviour.CrocodileColors.White, true);
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        _colorChangeBehaviour.SetColorCrocodile(CrocodileColorChangeBehaviour.CrocodileColors.Default, false);
    }
}
