/*
 * Assigns the aquamarine-extraction quest when the player walks into the blue corridor trigger.
 * StartMonitor listens for trigger entries only while the quest is still unassigned, and OnDestroy
 * removes the listener. Givers switch from Sikki to the blue corridor door once the snowmen
 * introduction is finished. The target is Antwan until the baby dragon prop is carried.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class ExtractAquamarinesFromIceMonitor : QuestMonitor
{
    public ExtractAquamarinesFromIceMonitor() { }

    public override bool IsAssignable
    {
        get { return QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome); }
    }

    public override ActorId[] Givers
    {
        get
        {
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SikkiSnowmenIntroduction))
                return new[] { ActorId.BlueCorridorDoor };
            
            return new[] { ActorId.Sikki };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BabyDragonProp))
                return new[] { ActorId.Antwan };
            return new[] { ActorId.BlueCorridorDoor };
        }
    }

    public override void StartMonitor()
    {
        if (!MonitoredQuest.Assigned)
            Messenger.AddListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
    }

    void OnTriggerEntered(TriggerMessageArgs args)
    {
        if (args.triggerGameObject.name == "BlueCorridorTrigger")
        {
            // The listener is removed first, so later entries into the same trigger neither replay
            // the oneliner nor assign the quest again. The assignment is saved through its own
            // request, which is executed right away.
            Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
            PlayerOneliners.SpeakOneliner("AA4_ExtractAquamarines", 2, 1f, true);
            var ssr = new StateSaveRequest();
            QuestMan.AssignQuest(QuestId.AA4_ExtractAquamarinesFromIce, ssr, null);
            ssr.Execute();
        }
    }
}
