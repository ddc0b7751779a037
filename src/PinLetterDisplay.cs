/*
 * Shows the visual whose index comes from the "letter" string in the actor's state, applied after
 * the base class has made its numeric choice.
 */
using Lornevel.Story;
using UnityEngine;

public class PinLetterDisplay : StateIndexedDisplay
{
    public static readonly string StateIndexProperty = "letter";

    public override WidgetDisplay CreateInstance()
    {
        WidgetDisplay widget = base.CreateInstance();
        int amount = Actor.State.GetString(StateIndexProperty).ToAlphabetIndex();
        (widget as PinLetterDisplay).SetDisplay(amount);
        return widget;
    }
}
