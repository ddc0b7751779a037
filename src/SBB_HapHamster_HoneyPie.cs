/*
 * Watches the backpack while Hap Hamster waits for a honey pie, keeping him highlighted. On every
 * backpack change, unless the honeypieMade flag is already set, it scans the backpack's pies for
 * one whose decorations include a honey pot, a raisin and whipped cream. On a match the hamster is
 * moved to the cooking spawn and unhighlighted, and the flag is saved with a loader re-check
 * afterwards. The listener is removed when the object is destroyed.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;
using UnityEngine;

public class SBB_HapHamster_HoneyPie : StoryBehaviour
{
    /// <summary>
    /// Compared by ActorId name against each decoration's "id" string.
    /// </summary>
    public static readonly string[] neededPieDecos = { ActorId.HoneyPot.ToString(), ActorId.Raisin.ToString(), ActorId.WhippedCream.ToString() };

    protected override void DoInit()
    {
        Actor.Highlighted = true;

        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnBackpackChanged()
    {
        // Once the flag is set, later backpack changes do nothing.
        if (Actor.State.GetBool("honeypieMade")) { return; }

        var actors = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Pie);

        // One request collects every match; it is executed even when no pie matches.
        var ssr = new StateSaveRequest();
        foreach (var actor in actors)
        {
            // Collects the decoration ids of one pie: with HoneyPot, Raisin, WhippedCream and one
            // more item it matches, but without the Raisin it does not.
            var decos = actor.State.GetObject("piedata").GetArray("deco").Select(deco => deco.Obj.GetString("id")).ToList();
            if (decos.Contains(neededPieDecos[0])
                && decos.Contains(neededPieDecos[1])
                && decos.Contains(neededPieDecos[2]))
            {
                Transform cookingSpawn = GameObject.Find("HapHamsterCookingSpawn").transform;

                transform.position = cookingSpawn.position;
                transform.rotation = cookingSpawn.rotation;

                Actor.Highlighted = false;
                Actor.State.SetBool("honeypieMade", true);
                ssr.Add(Actor.State);
                ssr.AddCallback(result => Actor.ForceLoaderCheck());
            }
        }
        ssr.Execute();
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }
}
