/*
 * Gives the mining spot a BackpackItemTarget component that accepts the chisel or the cutter,
 * created once from DoInit.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_AquamarinesMiningSpot_AttemptMining : StoryBehaviour
{
    public static readonly string AttemptedMining = "attemptedmining";

    public static readonly string AttemptedMiningMessage = "attempted mining aquamarines";

    /// <summary>
    /// Items the target accepts; passed to Init together with the use-icon anchor from Info.
    /// </summary>
    private static readonly ActorId[] toolsToUse = { ActorId.Chisel, ActorId.Cutter };

    private BackpackItemTarget _target;

    protected override void DoInit()
    {
        CreateTarget();
    }

    private void CreateTarget()
    {
        _target = base.gameObject.AddComponent<BackpackItemTarget>();
        // The icon shows within the same distance as the actor's interaction range.
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, toolsToUse);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        PlayerOneliners.SpeakOneliner("AA4_ToolsSnowmen", 2);
        Actor.State.SetBool(AttemptedMining, true);
        ipp.ssr.Add(Actor.State);
        Messenger.Broadcast(AttemptedMiningMessage);
    }
}
