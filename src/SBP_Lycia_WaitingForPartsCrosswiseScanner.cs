/*
 * Lets the player hand Lycia the three crosswise scanner parts. Init adds a BackpackItemTarget
 * that accepts the lockable box, scanner and microscope lens. OnItemPicked maps a given part to
 * its PA2_BuildCrosswiseScanner condition and completes it with the pick's save request.
 * Completion of that quest forces a loader check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_WaitingForPartsCrosswiseScanner : StoryBehaviour
{
    #region members
    /// <summary>
    /// A component added to this game object, replaced on each pick and destroyed with this
    /// behaviour.
    /// </summary>
    private BackpackItemTarget target;
    #endregion
    
    #region overwried methods and properties
    protected override void DoInit()
    {
        CreateTarget();
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        // Undoes DoInit: removes the same quest listener and destroys the added target component
        // if it exists.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        if (target != null)
        {
            Destroy(target);
        }
    }
    #endregion

    #region functions
    private void CreateTarget()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        // Anchored at the actor's use-icon anchor and given the three part ids it accepts.
        target.Init(Info.UseIconAnchor, new ActorId[] { ActorId.LockableBox, ActorId.Scanner, ActorId.MicroscopeLens });
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // The target is re-created on every pick, so the remaining parts can still be given.
        Destroy(target);
        CreateTarget();
        string condition = string.Empty;
        // Each of the three parts has its own condition constant; for example, picking the Scanner
        // completes the Scanner condition.
        switch (ipp.pickedItem.ActorId)
        {
            case ActorId.LockableBox:
                condition = QuestConditions.PA2_BuildCrosswiseScanner.Lockablebox;
                break;
            case ActorId.Scanner:
                condition = QuestConditions.PA2_BuildCrosswiseScanner.Scanner;
                break;
            case ActorId.MicroscopeLens:
                condition = QuestConditions.PA2_BuildCrosswiseScanner.Microscopelens;
                break;
        }
        GameController.Story.QuestMan.CompleteCondition(QuestId.PA2_BuildCrosswiseScanner, condition, ipp.ssr);
    }
    #endregion

    #region events
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_BuildCrosswiseScanner)
        {
            Actor.ForceLoaderCheck();
        }
    }
    #endregion
}
