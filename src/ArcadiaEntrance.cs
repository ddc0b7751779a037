/*
 * When the player arrives, waits for the next load-screen-done message, then briefly suspends the
 * player and walks them to destination. The listener removes itself, so it fires once per arrival.
 */
using Lornevel;

public class ArcadiaEntrance : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform destination;

    void PlayerArrived()
    {
        Messenger.AddListener<string>(Messages.LoadScreenDone, OnLoadscreenDone);
    }

    void OnLoadscreenDone(string scene)
    {
        Messenger.RemoveListener<string>(Messages.LoadScreenDone, OnLoadscreenDone);
        PlayerController playerController = MonoSingleton<GameController>.Instance.PlayerController;
        playerController.Suspend(1f, false, null);
        playerController.WalkTo(destination.position);
    }
}
