/*
 * Alfie's behaviour collects the wood types still missing from quest VA4_CollectWoodTypes through
 * a backpack item target that lists only the woods whose conditions are not yet complete.
 * Delivering a wood completes its condition and removes the item from the backpack, both on the
 * same save request. Once that save's callback runs, the feedback dialog starts. If woods remain,
 * a new target is built; if the quest is complete, the end of the feedback dialog triggers
 * TestWand, which sets the burning house on fire and forces a loader check. The loader then sees
 * the completed quest and hands over to the next loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;

public class SBV_Alfie_WaitingOnWands : StoryBehaviour
{
    /// <summary>
    /// Component added to this game object; CreateTargetIfNeeded only adds a new one while this is
    /// null.
    /// </summary>
    BackpackItemTarget target = null;
    Actor pickedItem = null;

    protected override void DoInit()
    {
        CreateTargetIfNeeded();
    }

    void OnDestroy()
    {
        // The DialogEnded listener is added only in the save callback once the quest is complete;
        // removing it here also covers the object being destroyed before that dialog ended.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void CreateTargetIfNeeded()
    {
        if (target == null)
        {
            // Lists only woods whose condition is still open, e.g. with Ash done the target asks
            // for ChestNut and Mahogany; with all three done no target is created.
            List<ActorId> items = new List<ActorId>();
            Quest q = GameController.Story.QuestMan.GetQuest(QuestId.VA4_CollectWoodTypes);
            if (!q.HasCompletedCondition(QuestConditions.VA4_CollectWoodTypes.Ash))
                items.Add(ActorId.AshWood);

            if (!q.HasCompletedCondition(QuestConditions.VA4_CollectWoodTypes.Chestnut))
                items.Add(ActorId.ChestNut);

            if (!q.HasCompletedCondition(QuestConditions.VA4_CollectWoodTypes.Mahogany))
                items.Add(ActorId.Mahogany);

            if (items.Count > 0)
            {
                target = this.gameObject.AddComponent<BackpackItemTarget>();
                target.Init(Info.UseIconAnchor, items.ToArray());
            }
        }
    }

    protected override void OnClickInRange()
    {
        // Actor.State.CurrentDialog is the use-icon dialog set by the loader's
        // SetActiveStoryState.
        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        // The target is removed before the save; if woods remain, the save callback builds a fresh
        // one from the conditions that are still open.
        GameObject.Destroy(target);
        pickedItem = ipp.pickedItem;

        ActorId actorid = ipp.pickedItem.ActorId;
        // Stays empty for any picked actor other than the three woods.
        string condition = string.Empty;
        switch (actorid)
        {
            case ActorId.AshWood:
                condition = QuestConditions.VA4_CollectWoodTypes.Ash;
                break;
            case ActorId.ChestNut:
                condition = QuestConditions.VA4_CollectWoodTypes.Chestnut;
                break;
            case ActorId.Mahogany:
                condition = QuestConditions.VA4_CollectWoodTypes.Mahogany;
                break;
        }

        // Condition completion and backpack removal share ipp.ssr, and the callback registered on
        // it below decides what comes next.
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA4_CollectWoodTypes, condition, ipp.ssr);
        GameController.Story.BackPack.Remove(pickedItem.Id, ipp.ssr);
        ipp.ssr.AddCallback(delegate(StateSaveRequest result)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.VA4_AlfieFeedbackHoutsoort);
            // Complete quest: wait for the feedback dialog to end before testing the wand;
            // otherwise offer the remaining woods again.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.VA4_CollectWoodTypes))
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            else
                CreateTargetIfNeeded();
        });
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs are ignored; removing the listener right after starting the coroutine
        // keeps TestWand from starting a second time.
        if (args.dialog == DialogNames.VA4_AlfieFeedbackHoutsoort)
        {
            StartCoroutine(TestWand());
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }

    }

    /// <summary>
    /// Alfie plays with magic, after 3 seconds the burning house is set on fire, and after 2 more
    /// seconds ForceLoaderCheck lets the loader move to the next behaviour.
    /// </summary>
    IEnumerator TestWand()
    {
        GetComponent<Alfie>().PlayWithMagic();
        yield return new WaitForSeconds(3);
        Actor burningHouse = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BurningHouseAlfie);
        burningHouse.ActorInstance.gameObject.GetComponent<SBV_BurningHouse_OnFire>().SetBurning(true);
        yield return new WaitForSeconds(2);
        Actor.ForceLoaderCheck();
    }
}
/// <summary>
/// Always active; IsReadyForNextBehaviour becomes true only once every wood condition has completed
/// the quest.
/// </summary>
public class SBV_Alfie_WaitingOnWands_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_CollectWoodTypes);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnAlfieWand";
        Actor.State.CurrentDialog = DialogNames.VA4_AlfieUseIconDoopsuiker;
        Actor.State.CurrentBehaviour = "SBV_Alfie_WaitingOnWands";
    }

    public override void SetNextStoryState()
    {
        // The new loader name is written into the actor state and saved.
        Actor.State.Loader = "SBV_Alfie_HasSetAHouseOnFire_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }

}
