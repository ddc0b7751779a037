/*
 * Declares the audio listening quest, with Kwat as both giver and target. It is offered once the
 * story reaches act 3 or any later act.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class ListenAudioMonitor : QuestMonitor {
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.CurrentAct >= 3;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Kwat };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Kwat };
        }
    }
}
