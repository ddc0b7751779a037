/*
 * Keeps the lock in the corridor and always assigns its behaviour. Only while the saved open flag
 * is false does it set the key as the use item and mark it for removal; readiness is constant
 * false, so the loader never advances.
 */
using Lornevel.Story;

public class SBP_EtceteraLock_Active_Loader : StoryBehaviourLoader {

    protected override bool ActiveInStory => !Actor.State.GetBool(SBP_EtceteraLock_Active.lockParameter);

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "EtceteraLockSpawn";
        var behaviour = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        if(ActiveInStory) {
            behaviour.UseIconItem = ActorId.KeyEtcetera;
            behaviour.ActionsOnItem.AddItemToRemove(ActorId.KeyEtcetera);
        }

        Actor.State.CurrentBehaviour = "SBP_EtceteraLock_Active";
    }
}
