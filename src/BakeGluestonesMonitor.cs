/*
 * Routes the gluestone-baking quest between Alfons and Verna, based on the fire-pepper pie quest's
 * state and the backpack, and reacts to this quest's own events. StartMonitor registers two
 * handlers, which OnDestroy removes. Assignment makes Verna's loader re-evaluate. Completion fires
 * a named button action.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
 
public class BakeGluestonesMonitor : QuestMonitor
{
    public override ActorId[] Targets
    {
        get
        {
            // Until the pie quest is assigned, Alfons is the target. Once the pie quest is
            // completed and a baked gluestone is in the backpack, the target goes back to Alfons.
            if (!GameController.Story.QuestMan.IsAssigned(QuestId.VA3_BakeFirePepperPie))
                return new[] { ActorId.Alfons };
 
            if (
                GameController.Story.QuestMan.IsCompleted(QuestId.VA3_BakeFirePepperPie)
                && GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BakedGluestone)
            )
                return new[] { ActorId.Alfons };
 
            // Reached when the pie quest is assigned but not done, or done with no gluestone in
            // the backpack; Verna is then the target.
            return new[] { ActorId.Verna };
        }
    }
 
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Other quests' assignments are ignored; only this monitor's own quest triggers Verna's
        // recheck.
        if (args.quest.Id != MonitoredQuest.Id) return;
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Verna).ForceLoaderCheck();
    }
 
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != MonitoredQuest.Id) return;
        Actions.PressedButtonAction("BakedGlueStones");
    }
}
