/*
 * Binds the shared minigame flow to the first time thief: its quest and Stopped condition, the
 * TimeThiefBattle1 scene and the player's return spawn. It speaks a success or failure oneliner
 * once the result is read.
 */
using Lornevel.Story;

public class SBP_TimeThiefOne_StartMinigame : SBP_TimeThief_BaseStartMinigame
{
    protected override QuestId idQuest
    {
        get { return QuestId.PA2_StopTimeThiefOne; }
    }

    protected override string QuestCondition
    {
        get { return QuestConditions.PA2_StopTimeThiefOne.Stopped; }
    }

    protected override string MinigameScene
    {
        get { return GlobalNames.TimeThiefBattle1; }
    }

    protected override string PostGameSpawn
    {
        get { return "PlayerMinigameSpawn"; }
    }

    protected override void OnGameWon(StateSaveRequest ssr)
    {
        PlayerOneliners.SpeakOneliner("StopTimeThiefOne_Succeed", 1f, true);
    }

    protected override void OnGameFail()
    {
        PlayerOneliners.SpeakOneliner("StopTimeThiefOne_Fail", 1f, true);
    }
}
