/*
 * Builds the igloo one block per item use. The count of blocks given is kept in the actor's state
 * and mirrored in the igloo's look. After each block, the snow monkey's loader is checked.
 */
using Lornevel.Story;

public class SBA_Igloo_Building : DefaultStoryBehaviour
{
    IglooBehaviour _iglooBehaviour;
    double _blocksGiven;

    protected override void DoInit()
    {
        base.DoInit();
        // The count is stored as a number in the actor's state, so it carries over between
        // sessions and scene loads.
        _blocksGiven = Actor.State.GetNumber(IglooBehaviour.BlocksGiven);
        _iglooBehaviour = GetComponent<IglooBehaviour>();
        _iglooBehaviour.SetIgloBuildingState(_blocksGiven);
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        base.AfterItemPickedActions(ssr, ipp);
        // Example: with 2 blocks stored, this makes 3, writes it back, queues the state for saving
        // and shows building stage 3.
        _blocksGiven++;
        Actor.State.SetNumber(IglooBehaviour.BlocksGiven, _blocksGiven);
        ssr.Add(Actor.State, false);
        _iglooBehaviour.SetIgloBuildingState(_blocksGiven);

        GameController.Story.ActorMan.FindActorByObjectId(ActorId.SnowMonkeySumiko).ForceLoaderCheck();
    }
}
