/*
 * Accepts a dropped audiotape while charged; it stores the tape's key and opens the item display
 * panel instead of producing an actor.
 */
using Lornevel.Story;
using UnityEngine;
using Lornevel;

public class WalkmanCombiner : ActorCombiner {
    protected override bool CheckCanCombineWith(Actor other) {
        // A charge of 0 refuses the tape, even when the other actor has an AudiotapeCombiner.
        return other.ActorInstance.GetComponent<AudiotapeCombiner>() != null && MyActor.State.ElectronicCharge>0;
    }

    public override Actor CombineWith(Actor other) {
        return null;
    }

    public override void OnCombineDrop(Actor other) {
        MyActor.State.SetString("tapetoplay", other.State.AltLocaKey);
        DisplayConfig parms = new DisplayConfig {
            prefab = MyActor.Info.backPack.prefab, widgets = new[] { "WalkmanWidget" }
        };
        MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", parms);
    }
}
