/*
 * Tracks DA1_MakeMonkeyPie by inspecting the backpack. Every backpack change, and StartMonitor,
 * looks for a pie carrying all required decorations and completes the quest condition when one is
 * found. Each pass then refreshes the banana pie recipe's checklist. Both steps write into one
 * StateSaveRequest that is executed once at the end, while quest completion refreshes the
 * checklist using the completion message's request.
 */
using Lornevel;
using Lornevel.Story;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Monitors the DA1_MakeMonkeyPie quest progress by listening for backpack and quest completion messages and updating the quest state accordingly.
/// </summary>
public class MakeMonkeyPieMonitor : QuestMonitor
{
    public MakeMonkeyPieMonitor()
    {
    }

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_MakeMonkeyPie); }
    }

    private void Awake()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        // The pie check runs first so the checklist is built after any condition change it made.
        CheckForPie(ssr);
        UpdateChecklist(ssr);
        ssr.Execute();
    }

    public override void StartMonitor()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        CheckForPie(ssr);
        UpdateChecklist(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Once the quest is completed, all three items are ensured on the checklist. Before that,
    /// whipcream is 1 and bananas and almonds are 1 or 0 depending on the backpack. Example:
    /// bananas carried and no almonds gives whipcream 1, bananas 1, almonds 0.
    /// </summary>
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        Actor bananaPieRecipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.BanannaPieRecipe);
        JSONObject checklist = bananaPieRecipe.State.GetObject("checklist");

        if (GameController.Story.QuestMan.IsCompleted(QuestId.DA1_MakeMonkeyPie))
        {
            ActorState.EnsureItemOnChecklist(bananaPieRecipe, "whipcream", ssr);
            ActorState.EnsureItemOnChecklist(bananaPieRecipe, "bananas", ssr);
            ActorState.EnsureItemOnChecklist(bananaPieRecipe, "almonds", ssr);
        }
        else
        {
            checklist.Add("whipcream", 1); // always have it on the checklist
            checklist.Add("bananas", GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Bananas) ? 1 : 0);
            checklist.Add("almonds", GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Almonds) ? 1 : 0);
        }
    }

    private void CheckForPie(StateSaveRequest ssr)
    {
        BackPack bp = GameController.Story.BackPack;

        bool gotMonkeyPie = false;
        IEnumerable<Actor> pies = bp.GetActorsWithObjectId(ActorId.Pie);
        foreach (Actor pie in pies)
        {
            // A pie's decoration ids come from the id field of each entry in piedata.deco in its
            // state.
            IEnumerable<string> pieDecorations = pie.State.GetObject("piedata")
                                                          .GetArray("deco")
                                                          .Select(deco => deco.Obj.GetString("id"));

            // A pie counts only if every id in neededPieDecos appears among its decorations; extra
            // decorations do not matter. The loop stops at the first such pie.
            bool monkeyPieComplete = SBD_DierieACT1_HungryMonkeys.neededPieDecos.All(neededDeco => pieDecorations.Contains(neededDeco));
            if (monkeyPieComplete)
            {
                gotMonkeyPie = true;
                break;
            }
        }

        if (gotMonkeyPie)
        {
            QuestManager qMan = GameController.Story.QuestMan;
            qMan.CompleteCondition(QuestId.DA1_MakeMonkeyPie, QuestConditions.DA1_MakeMonkeyPie.GotMonkeyPie, ssr);

            //remove the nav icon for the refectorium
            SceneState sState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.RefectoriumSceneName);
            sState.RemoveQuestNavIcon(QuestId.DA1_MakeMonkeyPie, QuestNavInfo.QuestIconType.QuestTarget, "StoreroomSpawn");
            // The refectorium scene state is added to the same request, so the icon removal is
            // saved with the condition.
            ssr.Add(sState);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Uses the completion message's request, so the checklist change is saved with the
        // completion.
        if (args.quest.Id == (int)QuestId.DA1_MakeMonkeyPie)
            UpdateChecklist(args.ssr);
    }
}
