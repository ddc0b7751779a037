/*
 * Shows an actor's localized title and description from keys "tooltip_" and "descr_" followed by
 * its alternate localization key, or by its id when it has none.
 */
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;

public class ActorInstanceDisplay : ActorDisplay
{
    public override string Title
    {
        get
        {
            return Localize("tooltip");
        }
    }
    public override string Description
    {
        get
        {
            return Localize("descr");
        }
    }

    private string Localize(string prefix)
    {
        return Lornevel.Loca.TextLocalization.Get($"{prefix}_{(Actor.State.HasAltLocaKey ? Actor.State.AltLocaKey : Actor.Id)}");
    }
}
