/*
 * Spaceship behaviour for the rope step. The ship floats with five vlamboos shown, and a backpack
 * target on the vlamboo anchor accepts the rope item. When the rope is picked there, the target is
 * removed, the lever and rocket quest conditions are completed, and the rope leaves the backpack,
 * all within the pick's save request. A callback on that request then plays the bamboo cutscene,
 * starts Aras's dialog and forces loader checks for both actors.
 */
using Lornevel.Story;

public class SBV_ArasSpaceship_Rope : StoryBehaviour, ISceneLoadable
{
    private BackpackItemTarget target;

    public bool IsLoadableLoaded { get; private set; }

    public bool UnregisterWhenFinished
    {
        get { return true; }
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
        // Five is the count the vlamboo stage requires, so the ship shows a full set.
        Spaceship.ShowVlamboos(5);

        IsLoadableLoaded = true;

        CreateTarget();
    }

    private void CreateTarget()
    {
        // The target is added as a component on the anchor's object, so destroying it later
        // removes only the target, not the anchor.
        target = Spaceship.vlambooAnchor.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Spaceship.vlambooAnchor, ActorId.Rope);
        // itemPickedTarget is set to this object, where OnItemPicked handles the pick.
        target.itemPickedTarget = gameObject;
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        // Both condition completions go into ipp.ssr, so they are saved together with the backpack
        // removal.
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA3_MakeLever, QuestConditions.VA3_MakeLever.MadeLever, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA3_FreeRocket, QuestConditions.VA3_FreeRocket.FreedRocket, ipp.ssr);

        BackPack bp = GameController.Story.BackPack;
        // The rope actor removed is the first one the backpack finds by object id, not
        // ipp.pickedItem.
        Actor actor = bp.GetFirstActorByObjectId(ActorId.Rope);
        bp.Remove(actor.Id, ipp.ssr);

        // This callback is registered on the save request, so the follow-up runs from that
        // request.
        ipp.ssr.AddCallback(result =>
        {
            UIController.StartCutscene(new CutscenePanelParams
            {
                AssetBundleName = GlobalNames.VA3CrashSiteBambooCutscene,
                SpawnPoint = "OutRocketCrashSite"
            },
            p =>
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.VA3_ArasUseIconHefboom);
                // Forcing loader checks lets this actor and Aras re-evaluate now that
                // VA3_FreeRocket is completed; the rope loader then moves to the free loader.
                Actor.ForceLoaderCheck();
                GameController.Story.ActorMan.FindActorByObjectId(ActorId.Aras).ForceLoaderCheck();
            });

            // The button action fires right after the cutscene is started, not from the cutscene's
            // end callback.
            Actions.PressedButtonAction("RaiseArasSpaceship");
        });
    }
}
