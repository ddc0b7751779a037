/*
 * Sets up the sorting minigame for this character. A backpack target that accepts the Kettle
 * appears once the won dialog has finished, and picking an item starts the snot sorter game. A won
 * game's scene parameter is turned into a new Kahatsjoe copy in the backpack. Assigning
 * BA3_FindSnotSorter makes the actor loader check again.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBB_SnipVerkouden_Idle :  StoryBehaviour
{
    static readonly string SpawnName = "AfterMinigameSpawnSnipVerkouden";
    BackpackItemTarget target;

    void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.BA3_FindSnotSorter)
        {
            // reload actor
            Actor.ForceLoaderCheck();
        }
    }

    protected override void DoInit()
    {
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SnipVerkoudenMiniGameWon))
        {
            CreateTarget();
        }

        // This runs on every init. It does nothing unless the scene was reached with a
        // SnotSorterParams whose HasWon is true.
        StartCoroutine(CheckGameResult());
    }

    IEnumerator CheckGameResult()
    {
        // Waits until actors are started, because FindActorByObjectId and CreateNewActor depend on
        // the actor manager.
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        var gameResult = GameController.Instance.GetSceneParam() as SnotSorterParams;
        if (gameResult == null || !gameResult.HasWon)
        {
            yield break;
        }

        var actorMan = GameController.Story.ActorMan;

        var ssr = new StateSaveRequest();

        var kahatsjoe = actorMan.FindActorByObjectId(ActorId.Kahatsjoe);
        // A new copy is made instead of moving the existing Kahatsjoe actor. WhenNew is passed
        // along to AddToBackPack, and the request is saved once with Execute.
        var newCopy = actorMan.CreateNewActor(kahatsjoe);
        newCopy.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

        ssr.Execute();
    }

    void CreateTarget()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Kettle);
    }

    void OnItemPicked(ItemPickedParams pickedParams)
    {
        var newParams = ScriptableObject.CreateInstance<SnotSorterParams>();
        // HasWon starts false. The game is started on easy with 3 per bowl, returning to the
        // SpawnName spawn point in the current scene.
        newParams.HasWon = false;
        newParams.Difficulty = SnotSorterDifficulty.Easy;
        newParams.AmountPerBowl = 3;
        GameController.Instance.StartGame(GlobalNames.GameSnotSorter, SpawnName, GameController.Instance.CurrentScene, true, newParams);
    }
}
