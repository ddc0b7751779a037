/*
 * Reports the quest to collect the last engine part pieces, which counts as complete once the
 * engine part has been made. It becomes assignable when both HelpSpeurneus2 and FindGoldFoil are
 * completed, with Dragon as giver and Sibold as target. On scene loads after HelpSpeurneus2 is
 * completed, it sets the Dragon's dragonoutoftreasureroom flag and saves the Dragon's state.
 */
using System.Collections.Generic;

public class CollectLastEnginePartPiecesMonitor : QuestMonitor
{
    public CollectLastEnginePartPiecesMonitor()
    {
    }

    public override bool IsCompleted
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.QA5_MakeLastEnginePart);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.QA5_HelpSpeurneus2) && QuestMan.IsCompleted(QuestId.QA5_FindGoldFoil);
        }
    }

    public override Lornevel.Story.ActorId[] Givers
    {
        get
        {
            return new Lornevel.Story.ActorId[] { Lornevel.Story.ActorId.Dragon };
        }
    }

    public override Lornevel.Story.ActorId[] Targets
    {
        get
        {
            List<Lornevel.Story.ActorId> list = new List<Lornevel.Story.ActorId>();

            list.Add(Lornevel.Story.ActorId.Sibold);

            return list.ToArray();
        }
    }

    public override void StartMonitor()
    {
        Lornevel.Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    protected void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    private void OnSceneLoaded(string scene)
    {
        // Checking the flag first means the state is set and saved only on the first scene load
        // that finds HelpSpeurneus2 completed; later loads skip the save.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.QA5_HelpSpeurneus2) && 
            !GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Dragon).State.GetBool("dragonoutoftreasureroom"))
        {
            Lornevel.Story.ActorState state = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Dragon).State;
            state.SetBool("dragonoutoftreasureroom", true);
            Lornevel.Story.StateSaveRequest.SaveState(state);
        }
    }
}
