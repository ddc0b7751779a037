/*
 * The default click and item behaviour, which also shows Balthasar's amulet after the base
 * initialisation.
 */
using UnityEngine;
using Lornevel.Story;

internal class SBA_Balthasar_WearingAmuletDefaultStoryBehaviour : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        GetComponent<BalthasarBehaviour>().ShowAmulet();
    }
}
