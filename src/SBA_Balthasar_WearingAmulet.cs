/*
 * A story behaviour that only makes Balthasar show his amulet when it is initialised.
 */
using UnityEngine;
using Lornevel.Story;

internal class SBA_Balthasar_WearingAmulet : StoryBehaviour
{
    protected override void DoInit()
    {
        GetComponent<BalthasarBehaviour>().ShowAmulet();
    }
}
