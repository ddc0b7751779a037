/*
 * Pairs color agent actor ids with visuals and, on the clone, switches on the visual of each id
 * stored in the "coloragents" state array.
 */
using Lornevel.Story;
using UnityEngine;

[System.Serializable]
public class RainbowColorAgentMapping
{
    public ActorId actor;
    public GameObject visual;
}

public class RainbowColorAgentDisplay : ActorDisplay
{
    public static readonly string contentsProperty = "coloragents";
    public RainbowColorAgentMapping[] visualMapping;

    public override WidgetDisplay CreateInstance()
    {
        var widget = base.CreateInstance() as RainbowColorAgentDisplay;
        var arrayLength = Actor.State.GetArrayLength(contentsProperty);
        for (int i = 0; i < arrayLength; i++)
        {
            // Ids are stored as numbers and cast to ActorId; an id with no mapping is ignored, and
            // only the first matching mapping is switched on.
            ActorId agent = (ActorId)(int)Actor.State.GetArrayValue(contentsProperty, i).Number;
            foreach (RainbowColorAgentMapping map in widget.visualMapping)
            {
                if (map.actor == agent)
                {
                    map.visual.SetActive(true);
                    break;
                }
            }

        }
        return widget;
    }
}
