/*
 * Van Kwak's behaviour for the foam ball egg. DoInit first keeps only one of two placements, a
 * "Dirty" spawn or a clean one, depending on the act and the waterfall repair, then offers a use
 * icon for the egg while that quest runs. Handing over the egg removes it from the backpack,
 * completes the quest condition and turns on clean water in the scene. Once the egg quest is
 * completed, at init or through the QuestCompleted message, the actor switches to SBB_Frog_Idle
 * and this component removes itself.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_VanKwak_FoamBallEgg : StoryBehaviour
{
    private BackpackItemTarget target;

    private readonly string sceneBahaviourName = "SceneBehaviour";

    /// <summary>
    /// The listener lasts for the component's lifetime; OnDestroy removes it, and that also runs
    /// when the component destroys itself after the quest.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// Every completed quest triggers this handler, so it checks the egg quest itself rather than
    /// the message.
    /// </summary>
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg))
        {
            actorOneliners.enabled = true;
            gameObject.AddComponent<SBB_Frog_Idle>();
            Destroy(this);
        }
    }

    protected override void DoInit()
    {
        bool repairedWaterfall = GameController.Story.CurrentAct > 3;
        // Only one copy survives. At act 3 or lower the non-Dirty copy stays; at act 4 or later
        // with BA4_RepairWaterfall not completed the Dirty copy stays; once that quest is
        // completed the non-Dirty copy stays again.
        if (Actor.State.SpawnPoint.Contains("Dirty"))
        {
            if (!repairedWaterfall || GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
            {
                Destroy(gameObject);
                return;
            }
        }
        else if (repairedWaterfall && !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
        {
            Destroy(gameObject);
            return;
        }

        if (GameController.Story.QuestMan.IsAssigned(QuestId.BA4_OstrichFoamEgg) &&
            !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg))
        {
            AddUseIcon();
        }

        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg))
        {
            actorOneliners.enabled = true;
            gameObject.AddComponent<SBB_Frog_Idle>();
            Destroy(this);
        }
    }
    
    protected override void OnClickInRange()
    {
        // Clicks do nothing until the egg quest is assigned, and after that they play the fixed
        // mission dialog rather than the actor's current dialog.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA4_OstrichFoamEgg))
        {
            return;
        }
        
        GameController.Story.DialogMan.StartDialog(DialogNames.BA4_FamilieVanKwakGeeftMissie);
    }

    private void AddUseIcon()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.FoamBallEgg);
    }

    /// <summary>
    /// Removing the item and completing the quest condition both go on the picked item's save
    /// request. The object named "SceneBehaviour" must carry SBB_BoomenieEntrance_Act4 for the
    /// clean water step.
    /// </summary>
    private void OnItemPicked(ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        Destroy(target);

        GameController.Story.DialogMan.StartDialog(DialogNames.BA4_VanKwakUseIconEi);

        GameController.Story.QuestMan.CompleteCondition(QuestId.BA4_OstrichFoamEgg, QuestConditions.BA4_OstrichFoamEgg.GotOstrichFoamEgg, ipp.ssr);

        GameObject.Find(sceneBahaviourName).GetComponent<SBB_BoomenieEntrance_Act4>().ActivateCleanWater();
        Actions.PressedButtonAction("CleanedWater");
    }
}
