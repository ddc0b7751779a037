/*
 * Keeps the lock with empty scene, spawn and behaviour until the goodbye quest completes, then
 * hands over to the fire-key loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_JangwaShrineLock_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Completing the goodbye quest is the trigger for moving to the lock's fire-key stage.
            return QuestMan.IsCompleted(QuestId.PA5_SayGoodbye);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_JangwaShrineLock_AcceptFireKey_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
