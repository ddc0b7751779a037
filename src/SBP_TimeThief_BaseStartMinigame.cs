/*
 * Shared time-thief minigame flow; subclasses supply the quest, condition, minigame scene and
 * return spawn. A click assigns and saves the quest, then starts the minigame. Each DoInit runs
 * CheckGameResult, which waits for loading, reads the scene parameter and completes the condition
 * when this scene's game was won. _busy ignores clicks from game start until a result check ends.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;

public abstract class SBP_TimeThief_BaseStartMinigame : StoryBehaviour
{
    private bool _busy = false;

    protected abstract QuestId idQuest { get; }
    protected abstract string QuestCondition { get; }
    protected abstract string MinigameScene { get; }
    protected abstract string PostGameSpawn { get; }

    protected override void DoInit()
    {
        Actor.Highlighted = true;
        this.StartCoroutine(this.CheckGameResult());
    }

    IEnumerator CheckGameResult()
    {
        _busy = true;

        // Polls once per frame while the load screen is up or actors have not started.
        while (UIController.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        TT_Params gameResult = GameController.Instance.GetSceneParam() as TT_Params;
        // A missing parameter, or one from another minigame scene, is ignored without calling
        // either hook.
        if(gameResult != null && gameResult.GameName == MinigameScene)
        {
            if (gameResult.HasWon)
            {
                // Condition completion, ForceInitialize and the subclass hook share one request,
                // saved by a single Execute.
                StateSaveRequest ssr = new StateSaveRequest();
                GameController.Story.QuestMan.CompleteCondition(idQuest, QuestCondition, ssr);
                Actor.ForceInitialize();
                OnGameWon(ssr);
                ssr.Execute();
            }
            else
            {
                OnGameFail();
            }
        }
        _busy = false;
    }

    protected abstract void OnGameWon(StateSaveRequest ssr);
    protected abstract void OnGameFail();

    protected override void OnClickInRange()
    {
        if (_busy == false)
        {
            StartMiniGame();
        }
    }

    private void StartMiniGame()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        GameController.Story.QuestMan.AssignQuest(idQuest, ssr);
        ssr.Execute();

        _busy = true;

        TT_Params param = ScriptableObject.CreateInstance<TT_Params>();
        param.ReportToAPI = false;
        GameController.Instance.StartGame(MinigameScene, PostGameSpawn, GameController.Instance.CurrentScene, true, param);
    }
}
