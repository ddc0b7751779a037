using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class CloseTimePortalMonitor : QuestMonitor
{
    private static readonly string defaultJangwaTaxiNavpoint = "JangwaNavpoint3";
    
    /// <summary>
    /// Always false so this quest never counts as finished from the monitor's side.
    /// </summary>
    public override bool IsCompleted => false; //special for this quest: we don't want to complete this quest
    
    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);

    public override ActorId[] Givers => new[] {ActorId.Wolf};

    public override ActorId[] Targets
    {
        get
        {
            var act = GameController.Story.CurrentAct;

            // In act 2 the player is sent to Raven only when all three prerequisite quests are
            // done, otherwise back to Wolf.
            if (act == 2)
            {
                //last dismamtle time machine
                return QuestMan.IsCompleted(QuestId.PA2_MakeJangwaCocktailDenzell)
                       && QuestMan.IsCompleted(QuestId.PA2_FindRainbowSerpent) &&
                       QuestMan.IsCompleted(QuestId.PA2_GetTelepolserForElov)
                    ? new[] {ActorId.Raven}
                    : new[] {ActorId.Wolf};
            }
            
            //PA5: dismantle final time travel machine after you said goodbye to the park
            return QuestMan.IsCompleted(QuestId.PA5_SayGoodbye) 
                ? new[] {ActorId.JangwaShrineLock} 
                : EmptyActorIdList;
        }
    }

    public override void StartMonitor()
    {
        base.StartMonitor();
        
        // Also applied at start so a save made after completion still has the Metsa taxis removed
        // when loaded.
        if (QuestMan.IsCompleted((QuestId)MonitoredQuest.Id))
            DisableMetsaTaxis();
        
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == MonitoredQuest.Id)
            DisableMetsaTaxis();
    }
    
    
    /// <summary>
    /// The portal from Jangwa to Metsa is now closed --> disable the metsa taxis 
    /// </summary>
    private void DisableMetsaTaxis()
    {
        StateSaveRequest ssr = new StateSaveRequest();

        var ps = GameController.Story.PlayerState;
            
        //if the player is still at Metsa, move him to jangwa on the next from act save
        JSONObject lastSave = ps.GetObject("lastsavepoint");
        // Only a save point on Metsa is moved; Metsa is no longer reachable once the portal is
        // closed.
        string lastSaveScene = lastSave.GetValue("scene").Str;
        if (lastSaveScene == GlobalNames.PlanetapieMetsa)
        {
            
            // Add is used to overwrite the existing scene and spawn keys in place.
            lastSave.Add("scene", GlobalNames.PlanetapieJangwa);
            lastSave.Add("spawn", defaultJangwaTaxiNavpoint);

            ps.FlagAsDirty();
            ssr.Add(ps);
        }
        
        //disable the taxi on the next visit to Jangwa
        LevelState ls = GameController.Story.GetLevelState();
        JSONArray taxipoints = ls.GetValue("taxipoints").Array;
        // Iterates backwards so Remove(i) does not shift entries that have not been checked yet.
        for (int i = taxipoints.Length - 1; i >= 0; i--)
        {
            // Any taxi point whose name contains the Metsa planet name is dropped.
            if (taxipoints[i].Str.Contains(GlobalNames.PlanetapieMetsa))
            {
                taxipoints.Remove(i);
                ls.FlagAsDirty();
                ssr.Add(ls);
            }
        }
        
        // Executed even when nothing was added.
        ssr.Execute();
    }
}
