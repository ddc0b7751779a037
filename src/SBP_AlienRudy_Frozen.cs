/*
 * Frozen Alien Rudy behaviour: a click with WasilangoRay in the backpack starts the telepolser
 * minigame, and when the scene starts again CheckGameResult reads the EarringGameParams result to
 * complete the quest condition or speak a fail line. _busy blocks clicks while the result check
 * runs and after a game start.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_Frozen : SBP_FrozenBehaviour {
    /// <summary>
    /// Set by both the result check and a click that starts the game; only CheckGameResult clears
    /// it.
    /// </summary>
    private bool _busy = false;

    protected override void DoInit() {
        base.DoInit();

        Actor.Highlighted = true;

        StartCoroutine(CheckGameResult());
    }

    private System.Collections.IEnumerator CheckGameResult() {
        _busy = true;

        // Polls every frame until no load screen shows and actors are started, before reading the
        // scene parameter.
        while (UIController.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted) {
            yield return null;
        }

        GameParams gameResult = GameController.Instance.GetSceneParam() as GameParams;
        // A missing parameter or one of another type casts to null and skips both outcomes.
        EarringGameParams telepolGame = gameResult as EarringGameParams;
        if (telepolGame != null) {
            if (telepolGame.HasWon) {
                PlayerOneliners.SpeakOneliner("P_A4_RemoveTelepolser_Succeed", 1f, true);

                StateSaveRequest ssr = new StateSaveRequest();
                GameController.Story.QuestMan.CompleteCondition(QuestId.PA3_RemoveTelepolserAlienRudy, QuestConditions.PA3_RemoveTelepolserAlienRudy.RemovedTelepolser, ssr);
                ssr.Execute();

                Actor.ForceInitialize();
            } else {
                PlayerOneliners.SpeakOneliner("P_A4_RemoveTelepolser_Fail", 1f, true);
            }
        }

        _busy = false;
    }

    protected override void OnClickInRange() {
        if (!_busy) {
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.WasilangoRay)) {
                _busy = true;

                EarringGameParams gameParams = ScriptableObject.CreateInstance<EarringGameParams>();
                gameParams.IsStoryGame = true;
                gameParams.ReportToAPI = false;
                gameParams.Level = GlobalNames.AlienRudyTelepolserLevel;

                GameController.Instance.StartGame(GlobalNames.AlienRudyTelepolser, "PlayerAlienRudyMinigameSpawn", GlobalNames.PlanetapieJismondi, true, gameParams);
            } else {
                PlayerOneliners.SpeakOneliner("NeedWasilangoRay", 1f, true);
            }
        }
    }
}
