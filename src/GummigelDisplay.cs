/*
 * Shows one content object per found id, up to the size of Contents; five found with three
 * contents turns all three on, and one found turns on only the first.
 */
using UnityEngine;

public class GummigelDisplay : ActorDisplay
{
    public GameObject[] Contents;

    public override WidgetDisplay CreateInstance()
    {
        var widget = base.CreateInstance() as GummigelDisplay;
        var amount = Mathf.Min(Actor.State.GetArrayLength(GummiGelCombiner.FoundIdsProperty), Contents.Length);

        for (int i = 0; i < Contents.Length; i++)
        {
            widget.Contents[i].SetActive(i < amount);
        }

        return widget;
    }
}
