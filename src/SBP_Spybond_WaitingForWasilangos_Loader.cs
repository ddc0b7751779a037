/*
 * Places the actor in Spybond's office until PA5_GetWasilangos is assigned, and then at the
 * dream-lab spawn in Ndoto Koloni. It names SBP_Spybond_ConvinceKosmon_Loader as next once
 * PA5_ConstructFireStarter is completed. Awake and OnDestroy keep a quest-completion subscription
 * paired, and completion of that same quest forces a re-initialisation.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;


public class SBP_Spybond_WaitingForWasilangos_Loader : StoryBehaviourLoader
{

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA5_ConstructFireStarter); } }
    protected override string NextStoryStateLoader { get { return "SBP_Spybond_ConvinceKosmon_Loader"; } }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.PA5_GetWasilangos);
        }
    }

    public override void SetActiveStoryState()
    {
        // ActiveInStory is read twice, once for the scene and once for the spawn. Both reads check
        // the same quest, so the office scene goes with the office spawn and Ndoto Koloni goes
        // with the dream-lab spawn.
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.PlanetapieOfficeSpybond : GlobalNames.PlanetapieNdotoKoloni;

        Actor.State.SpawnPoint = ActiveInStory ? "SpybondSpawn" : "SpybondDreamLabSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA5_ConstructFireStarter)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
        }
    }
}
