using Lornevel;
using Lornevel.Story;

/// <summary>
/// Balloon stage. Each giant balloon used on a balloon anchor of the spaceship adds the anchor's
/// index to a state array; when every anchor holds a balloon the spaceship floats.
/// </summary>
public class SBV_ArasSpaceship_Balloon : StoryBehaviour, ISceneLoadable
{
    private static readonly string PlacedBalloonsProperty = "placedballoons";
    private static readonly string BalloonAnchorCountProperty = "balloonanchorcount";

    public bool IsLoadableLoaded { get; private set; }

    public bool UnregisterWhenFinished
    {
        get { return true; }
    }

    /// <summary>
    /// True once as many balloons are recorded as the spaceship has anchors. The anchor count is
    /// recorded by the behaviour when the spaceship is first shown, so before that it is false.
    /// </summary>
    public static bool AreAllBalloonsPlaced(ActorState state)
    {
        if (!state.HasValue(BalloonAnchorCountProperty))
        {
            return false;
        }
        int anchorCount = (int)state.GetNumber(BalloonAnchorCountProperty);
        return anchorCount > 0 && state.GetArrayLength(PlacedBalloonsProperty) >= anchorCount;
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
        int anchorCount = Spaceship.balloonAnchors.Length;
        if (!Actor.State.HasValue(BalloonAnchorCountProperty) || (int)Actor.State.GetNumber(BalloonAnchorCountProperty) != anchorCount)
        {
            Actor.State.SetNumber(BalloonAnchorCountProperty, anchorCount);
            StateSaveRequest.SaveState(Actor.State);
        }

        Spaceship.SetState(AreAllBalloonsPlaced(Actor.State) ? ArasSpaceship.CrashState.Floating : ArasSpaceship.CrashState.Crashed);

        for (int i = 0; i < anchorCount; i++)
        {
            SpaceshipBalloonAnchor anchor = Spaceship.balloonAnchors[i];
            bool placed = IsPlaced(i);
            anchor.SetVisual(placed);
            if (!placed)
            {
                anchor.GetBackpackItemTarget(new[] { ActorId.SingleGiantBalloon }, OnBalloonPlaced);
            }
        }

        IsLoadableLoaded = true;
    }

    private bool IsPlaced(int anchorIndex)
    {
        return Actor.State.HasArrayValue(PlacedBalloonsProperty, anchorIndex);
    }

    private void OnBalloonPlaced(SpaceshipBalloonAnchor anchor, ItemPickedParams ipp)
    {
        int anchorIndex = System.Array.IndexOf(Spaceship.balloonAnchors, anchor);
        BackpackItemTarget target = anchor.GetComponent<BackpackItemTarget>();
        if (target != null)
        {
            Destroy(target);
        }
        if (anchorIndex < 0 || IsPlaced(anchorIndex))
        {
            return;
        }

        // The actor state joins the save before it changes, so the new entry is saved together
        // with the item removal.
        ipp.ssr.Add(Actor.State, false);
        Actor.State.AddArrayValue(PlacedBalloonsProperty, anchorIndex);
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

        ipp.ssr.AddCallback(r =>
        {
            anchor.SetVisual(true);
            if (AreAllBalloonsPlaced(Actor.State))
            {
                Spaceship.SetState(ArasSpaceship.CrashState.Floating);
                Actor.ForceLoaderCheck();
                GameController.Story.ActorMan.FindActorByObjectId(ActorId.Aras).ForceLoaderCheck();
            }
        });
    }
}
