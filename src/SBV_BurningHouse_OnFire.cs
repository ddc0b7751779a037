/*
 * Shows or hides the burning house's fire and lets the player put it out with a watering can.
 * DoInit turns the fire off once any VA4_HelpAlfieWand condition is complete; otherwise the fire
 * follows completion of the wood quest. A watering-can target appears when Alfie's
 * extinguish-mission dialog has finished, checked at init and on each DialogEnded message while
 * enabled. Using a can with charges spends one, completes the BurningHouse condition and
 * extinguishes the fire; SetBurning is also called from Alfie's TestWand.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_BurningHouse_OnFire : StoryBehaviour
{
    BackpackItemTarget target = null;

    protected override void DoInit()
    {
        QuestManager questMan = GameController.Story.QuestMan;
        if (questMan.NrCompletedConditions(QuestId.VA4_HelpAlfieWand) >= 1)
            SetBurning(false);
        else
        {
            SetBurning(questMan.IsCompleted(QuestId.VA4_CollectWoodTypes));

            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_AlfieGeeftMissieBlussen))
                CreateTarget();
        }
    }

    void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA4_AlfieGeeftMissieBlussen)
        {
            CreateTarget();
        }
    }

    void CreateTarget()
    {
        // Reuses an existing target but calls Init again each time, so repeated dialog ends do not
        // stack components.
        if (target == null)
            target = this.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.WateringCan);
        target.showIconDistance = Actor.Info.interactionDistance;
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        Actor pickedItem = ipp.pickedItem;
        // With no picked item the HasNoWateringcan oneliner is spoken and the target stays in
        // place.
        if (pickedItem == null)
        {
            PlayerOneliners.SpeakOneliner(OnelinerCatagory.HasNoWateringcan);
            return;
        }

        // Charges are stored as a number in the can's state; at 0 the empty oneliner plays and
        // nothing else changes.
        int charges = (int)pickedItem.State.GetNumber("charges");
        if (charges == 0)
        {
            PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan);
            return;
        }
        
        GameObject.Destroy(target);
        pickedItem.State.SetNumber("charges", charges - 1);
        Messenger.Broadcast<Actor>(Messages.ItemUncharged, pickedItem);

        // Both the house and the can state go into the same save request as the quest condition.
        ipp.ssr.Add(Actor.State);
        ipp.ssr.Add(pickedItem.State);
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA4_HelpAlfieWand, QuestConditions.VA4_HelpAlfieWand.BurningHouse, ipp.ssr);
        Actor.ActorInstance.GetComponent<BurningHouse>().ExtinguishFire();
    }

    public void SetBurning(bool burning)
    {
        Actor.ActorInstance.GetComponent<BurningHouse>().SetOnFire(burning); 
    }
}
