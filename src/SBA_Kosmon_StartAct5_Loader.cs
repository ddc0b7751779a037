/*
 * Keeps Kosmon out of every scene at the start of act 5 by blanking his scene, spawn and
 * behaviour. He advances to the reveals-true-face loader once the mysterious-monkey quest is
 * assigned. A listener that lives from Awake to OnDestroy forces the actor to re-initialise the
 * moment that quest is assigned.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_Kosmon_StartAct5_Loader : StoryBehaviourLoader
{

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Kosmon_RevealsTrueFace_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {

        get { return QuestMan.IsAssigned(QuestId.AA5_QuestionMysteriousMonkey); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau* Aucun
        //Point d'apparition* Aucun
        //Comportement* Aucun

        var ActorState = Actor.State;
        ActorState.CurrentScene = string.Empty;
        ActorState.SpawnPoint = string.Empty;
        ActorState.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }


    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // Quest ids in the message are ints, so the enum is cast before comparing. Every other
        // assigned quest is ignored.
        if (args.quest.Id == (int)QuestId.AA5_QuestionMysteriousMonkey)
        {
            Actor.ForceInitialize();
        }
    }
}
