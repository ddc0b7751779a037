/*
 * Act 4 starting state for the first circus mouse, frozen at its frozen spawn in
 * PlanetapieJismondi. Completing PA4_DismantleTimeThiefTwo makes it ready for the fire-hoops
 * loader. The QuestCompleted listener, registered in Awake and removed in OnDestroy, calls
 * ForceInitialize on the actor when that quest completes and ignores every other quest.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusMouse_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_CircusMouse_WantsToJumpThroughFireHoops_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusMouseFrozenSpawn";
        Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
            Actor.ForceInitialize();
    }
}
