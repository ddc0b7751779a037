/*
 * When the player arrives, waits for the load screen to finish, then opens the game starter panel
 * with the last played mini game. The listener fires only once.
 */
using UnityEngine;
using Lornevel;

public class ArcadiaGameSpawnPoint : MonoBehaviour
{
    void PlayerArrived()
    {
        Messenger.AddListener<string>(Messages.LoadScreenDone, OnLoadscreenDone);
    }

    void OnLoadscreenDone(string scene)
    {
        Messenger.RemoveListener<string>(Messages.LoadScreenDone, OnLoadscreenDone);
        MonoSingleton<UIController>.Instance.OpenPanel("GameStarterPanel", MonoSingleton<GameController>.Instance.LastPlayedMiniGame);
    }
}
