/*
 * One loader is shared by several background actors in Jismondi, and IsReadyForNextBehaviour never
 * lets it hand over. Each actor's spawn point name is built from its own state id. The actors stay
 * frozen until the second time-thief quest is completed. A QuestCompleted listener then forces
 * reinitialisation so they unfreeze at once.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

// The unique behaviour of bear, swallow, bat and turtle.
public class SBP_Jismondi_Figurant_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        // Constant false, so this loader stays in charge from then on.
        get{ return false; }
    }

    public override void SetActiveStoryState()
    {
        // The sleeping spawn applies only in act 4; in later acts the suffix is empty even if
        // WentToSleep is true.
        var posSuffix = SBP_BearMassis_Gatekeeper.WentToSleep && GameController.Story.CurrentAct == 4 ? "Sleeping" : string.Empty;
        // For example, state id "X" gives "XSleepingSpawn" when sleeping and "XSpawn" otherwise.
        Actor.State.SpawnPoint = string.Format("{0}{1}Spawn", Actor.State.StateId, posSuffix);
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        // Frozen until the quest is completed, so the behaviour becomes empty after completion.
        bool isFrozen = !QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);
        Actor.State.CurrentBehaviour = isFrozen ? "SBP_FrozenBehaviour" : string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }
    
    private void OnDestroy ()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }
    
    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
        {
            // Uses ForceEvaluate with ForceInitialize so SetActiveStoryState reruns and drops the
            // frozen behaviour.
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
        }
    }
}
