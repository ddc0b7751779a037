/*
 * Spaceship behaviour for the vlamboo step. The number of placed vlamboos is stored as the length
 * of an array on the actor state, shown on the spaceship and tested by a static check the loaders
 * share. Each vlamboo stick picked on the anchor target removes that target, appends one entry and
 * takes the stick from the backpack. A callback on the save request then either recreates the
 * target or, at five, starts Aras's dialog and forces loader checks.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_ArasSpaceship_Vlamboo : StoryBehaviour, ISceneLoadable
{
    private static readonly string PlacedVlamboosProperty = "placedvlamboos";

    private BackpackItemTarget target;

    public bool IsLoadableLoaded { get; private set; }

    public bool UnregisterWhenFinished
    {
        get { return true; }
    }

    public static bool AreAllVlamboosPlaced(ActorState state)
    {
        // The step counts as done only when the array holds exactly five entries.
        return state.GetArrayLength(PlacedVlamboosProperty) == 5;
    }

    private ArasSpaceship spaceship;
    private ArasSpaceship Spaceship
    {
        get
        {
            if (spaceship == null)
            {
                spaceship = GetComponent<ArasSpaceship>();
            }
            return spaceship;
        }
    }

    protected override void DoInit()
    {
        Spaceship.SetState(ArasSpaceship.CrashState.Floating);

        IsLoadableLoaded = true;

        UpdateVlambooVisual();

        CreateTarget();
    }

    private void CreateTarget()
    {
        target = Spaceship.vlambooAnchor.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Spaceship.vlambooAnchor, ActorId.VlamboeStick);
        target.itemPickedTarget = gameObject;
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        // Adding the actor state to the pick's save request makes the new array entry part of the
        // same save as the backpack removal.
        ipp.ssr.Add(Actor.State, false);
        int placedVlamboos = Actor.State.GetArrayLength(PlacedVlamboosProperty);
        // The appended value is the previous count: with 2 placed it appends 2, and the length
        // becomes 3.
        Actor.State.AddArrayValue(PlacedVlamboosProperty, placedVlamboos);

        BackPack bp = GameController.Story.BackPack;
        bp.Remove(ipp.pickedItem.Id, ipp.ssr);

        // Refreshing the visual and checking for five both happen in the callback registered on
        // the save request.
        ipp.ssr.AddCallback(r =>
        {
            UpdateVlambooVisual();
            if (AreAllVlamboosPlaced(Actor.State))
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.VA3_ArasGenoegBamboe);
                Actor.ForceLoaderCheck();
                GameController.Story.ActorMan.FindActorByObjectId(ActorId.Aras).ForceLoaderCheck();
            }
            else
            {
                // With fewer than five placed, a new target is created because the old one was
                // destroyed at the top of this method.
                CreateTarget();
            }
        });
    }

    private void UpdateVlambooVisual()
    {
        // The visual follows the stored array length, so DoInit shows the right count from saved
        // state.
        Spaceship.ShowVlamboos(Actor.State.GetArrayLength(PlacedVlamboosProperty));
    }
}
