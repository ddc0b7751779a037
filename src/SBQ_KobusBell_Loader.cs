/*
 * Places the bell actor in the village and picks the working or the broken prefab and spawn from
 * whether QA1_FixClock is completed. IsReadyForNextBehaviour is always false, so this loader never
 * hands over.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_KobusBell_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixClock);

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        // ActiveInStory only chooses which variant to show here; no behaviour parameters are
        // applied in either case.
        Actor.State.SpawnPoint = ActiveInStory ? "KobusBellSpawn" : "KobusBellBrokenSpawn";
        Actor.State.Prefab = ActiveInStory ? "KobusBell" : "KobusBellBroken";
    }

    public override void SetNextStoryState()
    {
    }
}
