/*
 * Behaviour that waits for the lower-stairs trigger. DoInit subscribes to trigger-entered messages
 * and OnDestroy unsubscribes. When the trigger named "LowerStairsTrigger" is entered, it
 * unsubscribes, clears and saves the stairs-activated flag, then forces a ForceLoader evaluation
 * of the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_StairsShrineSwitch_WaitToLowerStairs : StoryBehaviour
{
    protected override void DoInit()
    {
        Messenger.AddListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
    }

    private void OnTriggerEntered(TriggerMessageArgs args)
    {
        // Other triggers are ignored; only the exact object name matches.
        if (args.triggerGameObject.name == "LowerStairsTrigger")
        {
            // Unsubscribing first makes the reset happen once per init, even if the trigger is
            // entered again.
            Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
            var stateSaveRequest = new StateSaveRequest();
            Actor.State.SetBool(SBP_StairsShrineSwitch_StartAct2.StairsActivatedState, false);
            stateSaveRequest.Add(Actor.State);
            stateSaveRequest.Execute();
            // The flag is cleared before the evaluation, so the loader's ActiveInStory reads
            // false.
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        }
    }
}
