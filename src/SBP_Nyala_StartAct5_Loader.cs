/*
 * Places the actor at the airstrip spawn in Ndoto Koloni with no behaviour. It is ready for
 * SBP_Nyala_HappyForDreamline_Loader once PA5_StartDreamline is completed. Awake and OnDestroy
 * keep the quest-completion subscription paired.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Nyala_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA5_StartDreamline); } }
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Nyala_HappyForDreamline_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "NyalaAirstripDreamlineSpawn";
        Actor.State.CurrentBehaviour = String.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA5_StartDreamline)
        {
            // Uses ForceLoader, whereas the other quest handlers in these loaders use
            // ForceInitialize. Both Nyala loaders use the same scene and spawn point, so the
            // handoff does not move the actor.
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        }
    }
}
