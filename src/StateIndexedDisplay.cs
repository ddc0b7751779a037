/*
 * Switches on exactly one of visualObjects on the clone, chosen by a number in the actor's state
 * read under StateIndexProperty; negative values become 0.
 */
using Lornevel.Story;
using UnityEngine;

public class StateIndexedDisplay : ActorDisplay
{
    public GameObject[] visualObjects;

    public string StateIndexProperty = "displayIndex";

    public override WidgetDisplay CreateInstance()
    {
        WidgetDisplay widget = base.CreateInstance();
        int amount = Mathf.Max(0, (int)Actor.State.GetNumber(StateIndexProperty));
        (widget as StateIndexedDisplay).SetDisplay(amount);
        return widget;
    }

    protected void SetDisplay(int index)
    {
        // An index beyond the array logs a warning and falls back to 0; with three visuals, index
        // 5 shows the first.
        if (index > visualObjects.Length)
        {
            Debug.LogWarningFormat(gameObject, "Symbol index {0} is not defined for the PinSymbolDisplay", index);
            index = 0;
        }
        for (int i = 0, length = visualObjects.Length; i < length; i++)
        {
            visualObjects[i].SetActive(i == index);
        }
    }
}
