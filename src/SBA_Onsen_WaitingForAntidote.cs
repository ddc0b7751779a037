/*
 * Makes the onsen dirty on init. Once the item-picked step has run, it switches the onsen to
 * clean.
 */
using Lornevel.Story;

public class SBA_Onsen_WaitingForAntidote : DefaultStoryBehaviour
{
    OnsenBehaviour _onsenBehaviour;

    protected override void DoInit()
    {
        base.DoInit();
        _onsenBehaviour = GetComponent<OnsenBehaviour>();
        _onsenBehaviour.MakeDirty();
    }
    
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        _onsenBehaviour.MakeClean();
    }
}
