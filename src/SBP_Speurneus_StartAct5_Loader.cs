/*
 * First Speurneus state: waits at the dream-machine spawn in Ndoto Koloni until
 * PA5_ConstructFireStarter is completed, then names ConvinceKosmon as next. It listens for
 * quest-completed messages while it exists and ignores every quest but that one.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Moves to ConvinceKosmon once PA5_ConstructFireStarter is completed.
/// </summary>
public class SBP_Speurneus_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA5_ConstructFireStarter); } }

    protected override string NextStoryStateLoader { get { return "SBP_Speurneus_ConvinceKosmon_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SpeurneusDreamMachineSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    /// <summary>
    /// Removing the listener with the same handler undoes the Awake registration, so a destroyed
    /// loader is not called again.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Same quest as the ready condition, so completing it triggers the handoff immediately.
        if (args.quest.Id == (int)QuestId.PA5_ConstructFireStarter)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
        }
    }
}
