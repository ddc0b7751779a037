/*
 * Act 4 starting state for the second circus mouse, which stands frozen at its frozen spawn in
 * PlanetapieJismondi until PA4_DismantleTimeThiefTwo is completed, after which the fire-hoops
 * loader follows. A QuestCompleted listener is held from Awake to OnDestroy, so the same
 * completion that makes IsReadyForNextBehaviour true also calls ForceInitialize on the actor.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusMouseTwo_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_CircusMouseTwo_WantsToJumpThroughFireHoops_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusMouseTwoFrozenSpawn";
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
        // Quest ids arrive as int, hence the cast; completions of any other quest are ignored.
        if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
            Actor.ForceInitialize();
    }
}
