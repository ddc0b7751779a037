/*
 * While the time-portal quest is open, this loader places the lock and lets the player use the
 * fire key on it. That use removes the key and completes the portal-closing condition. Once the
 * quest is completed, the scene, spawn and behaviour are set to empty strings.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_JangwaShrineLock_AcceptFireKey_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.PA2_CloseTimePortal);
        }
    }

    public override void SetActiveStoryState()
    {
        if(ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "JangwaShrineLockSpawn";

            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.AddUseIconItem(ActorId.FireKey);
            parameters.ActionsOnItem.AddItemToRemove(ActorId.FireKey);
            // The removal and the condition completion are both queued on ActionsOnItem, so they
            // are tied to the same item use.
            parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA2_CloseTimePortal, QuestConditions.PA2_CloseTimePortal.Closed);
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
