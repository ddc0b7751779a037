/*
 * Tracks QA3_HelpWitch for HeksHellehemels, assignable from act 3. On assignment it reports
 * "BlackMagic" and calls ForceLoaderCheck on every actor in actorDialogs, and Targets keeps each
 * of those actors listed until its mapped dialog has finished. On completion it gives the player a
 * copy of the Fueltank motor part and calls ForceLoaderCheck on the witch.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Linq;

public class HelpWitchMonitor : QuestMonitor
{
    public static readonly ActorId MotorPartId = ActorId.Fueltank;
    public static readonly ActorId AssociatedRecipe = ActorId.RecipeOlokIspopper;
    public static readonly QuestId AssociatedQuest = QuestId.QA3_HelpWitch;

    /// <summary>
    /// Maps each of the seven actors to the dialog that ends their part. Targets and
    /// OnQuestAssigned both iterate its keys.
    /// </summary>
    private static readonly Dictionary<ActorId, string> actorDialogs = new Dictionary<ActorId, string>()
    {
        { ActorId.Kobus, DialogNames.QA3_KobusHaarpluk },
        { ActorId.Esmeralda, DialogNames.QA3_EsmeraldaSpeeksel },
        { ActorId.SchapelierZarek, DialogNames.QA3_SchapelierKwijl },
        { ActorId.Klara, DialogNames.QA3_KoeKlaraSnot },
        { ActorId.Stefano, DialogNames.QA3_StefanoSchoensmeersel },
        { ActorId.Clea, DialogNames.QA3_CleaVingernagel },
        { ActorId.Marcus, DialogNames.QA3_MarcusOorsmeer }
    };
    #region QUEST_MONITOR_PROPERTIES
    public override bool IsAssignable
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.HeksHellehemels };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            List<ActorId> targets = new List<ActorId>()
            {
                ActorId.HeksHellehemels
            };

            List<ActorId> dialogKeys = actorDialogs.Keys.ToList();
            // Adds each actor whose mapped dialog is unfinished. For example, once Kobus and Clea
            // have finished theirs, the result is the witch plus the other five.
            targets.AddRange(dialogKeys.Where(t => !GameController.Story.DialogMan.IsDialogFinished(actorDialogs[t])));
            return targets.ToArray();
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        // Names the RecipeOlokIspopper actor as discardable once the quest is completed.
        get { return new ActorId[] { ActorId.RecipeOlokIspopper }; }
    }
    #endregion

    public override void StartMonitor()
    {
        // Each listener is added only while its event can still happen, so if the quest is already
        // assigned or completed at start, the matching listener is skipped.
        if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        if (!GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Actor motorPart = GameController.Story.ActorMan.FindActorByObjectId(MotorPartId);
            // The Fueltank actor is duplicated rather than moved, initialised in the current scene
            // and put in the backpack under the completion's save request.
            Actor clone = GameController.Story.ActorMan.CreateDuplicate(motorPart.Id, string.Empty, string.Empty, string.Empty);
            clone.Init(MonoSingleton<GameController>.Instance.CurrentScene);
            clone.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.HeksHellehemels).ForceLoaderCheck();
        }
    }


    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {            
            Actions.PressedButtonAction("BlackMagic");
            // Unsubscribes after the first match, then calls ForceLoaderCheck on each of the seven
            // actors that Targets draws from actorDialogs.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            List<ActorId> dialogKeys = actorDialogs.Keys.ToList();
            for (int i = 0; i < dialogKeys.Count; i++)
            {
                GameController.Story.ActorMan.FindActorByObjectId(dialogKeys[i]).ForceLoaderCheck();
            }
        }
    }
}
