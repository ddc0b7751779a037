/*
 * Act 4 start for Elov, standing at the spawn in PlanetapieNdotoKoloni with no behaviour. The
 * loader moves on to the find-the-stone loader once NotebookGreenStone is in the backpack or
 * PA4_FindStoneOriginalFire is assigned. The ItemCollected listener calls ForceLoaderCheck when
 * that notebook is collected.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Elov_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_Elov_WantsYouToFindTheOriginalStone_Loader";

    /// <summary>
    /// Either condition is enough, so having the quest assigned advances Elov even without the
    /// notebook.
    /// </summary>
    public override bool IsReadyForNextBehaviour =>
        GameController.Story.BackPack.ContainsActorByObjectId(ActorId.NotebookGreenStone) ||
        QuestMan.IsAssigned(QuestId.PA4_FindStoneOriginalFire);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ElovLyciaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.NotebookGreenStone)
            Actor.ForceLoaderCheck();
    }
}
