/*
 * Configures the shared time-thief minigame start behaviour for the third battle. The overrides
 * supply the quest, its condition, the battle scene and the spawn to return to after it. A win
 * starts the success dialog and completes the PA1_StopTimeFreeze condition inside the same save
 * request that the base passes in. A loss only starts the fail dialog.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_TimeThiefThree_StartMinigame : SBP_TimeThief_BaseStartMinigame
{
    public static readonly string PostMinigameSpawn = "PlayerTimeThiefFinalMinigameSpawn";

    protected override QuestId idQuest
    {
        get
        {
            return QuestId.PA5_StopArmyTimeThieves;
        }
    }

    protected override string QuestCondition
    {
        get
        {
            return QuestConditions.PA5_StopArmyTimeThieves.StopedTimeThieves;
        }
    }

    protected override string MinigameScene
    {
        get
        {
            return GlobalNames.TimeThiefBattle3;
        }
    }

    protected override string PostGameSpawn
    {
        get
        {
            return PostMinigameSpawn;
        }
    }

    protected override void OnGameWon(StateSaveRequest ssr)
    {
        GameController.Story.StartDialog(DialogNames.PA5_MortenDefeatTimeThieves_Succeed);
        GameController.Story.QuestMan.CompleteCondition(QuestId.PA1_StopTimeFreeze, QuestConditions.PA1_StopTimeFreeze.StoppedTimeFreeze, ssr);
	}

    protected override void OnGameFail()
    {
        GameController.Story.StartDialog(DialogNames.PA5_MortenDefeatTimeThieves_Fail);
    }
}
