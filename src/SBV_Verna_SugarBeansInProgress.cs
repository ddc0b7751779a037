/*
 * After the base item actions, turns on balloons through the Verna component, stores the
 * gotballoons flag in the actor state and saves that state.
 */
using Lornevel.Story;

public class SBV_Verna_SugarBeansInProgress : DefaultStoryBehaviour
{
    public const string GotBalloonsParameter = "gotballoons";

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        base.AfterItemPickedActions(ssr, ipp);
        GetComponent<Verna>().ToggleBalloons(true);
        Actor.State.SetBool(GotBalloonsParameter, true);
        StateSaveRequest.SaveState(Actor.State);
    }
}
