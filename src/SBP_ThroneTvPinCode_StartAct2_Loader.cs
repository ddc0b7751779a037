/*
 * Places the throne pin-code actor at PinCodeSpawn in the Cyrimex school with no behaviour. It
 * advances to the waiting-for-pincode loader once ThreateningLetterOne is in the backpack.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_ThroneTvPinCode_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_ThroneTvPinCode_WaitingForPincode_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ThreateningLetterOne); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "PinCodeSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    /// <summary>
    /// Only the letter forces a loader check, so other pickups are ignored. IsReadyForNextBehaviour
    /// then confirms the letter through the backpack.
    /// </summary>
    void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.ThreateningLetterOne)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
