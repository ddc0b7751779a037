using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

/// <summary>
/// Runs the "Intro" scene: opens the login panel, and once a profile is loaded shows the intro
/// scene, loads Initia beside it and announces IntroFinished.
/// </summary>
public class IntroController : MonoBehaviour
{
    /// <summary>
    /// The intro scene's content; the login panel hides it until the child has logged in.
    /// </summary>
    public GameObject scene;

    public string loginPanelName = "LoginPanel";

    private void Awake()
    {
        if (scene == null)
        {
            scene = new GameObject("IntroScene");
            scene.transform.SetParent(transform, false);
        }
    }

    private IEnumerator Start()
    {
        if (!ProfileMan.HasProfile)
        {
            UIController ui = MonoSingleton<UIController>.Instance;
            while (!ui.IsLoadableLoaded)
            {
                yield return null;
            }
            // Another panel may be opening at this moment; the login panel opens after it.
            while (!ProfileMan.HasProfile && !ui.IsPanelActive(loginPanelName) && !ui.OpenPanel(loginPanelName))
            {
                yield return null;
            }
        }

        while (!ProfileMan.HasProfile)
        {
            yield return null;
        }

        if (!scene.activeSelf)
        {
            scene.SetActive(true);
        }

        GameController game = MonoSingleton<GameController>.Instance;
        yield return game.StartCoroutine(game.LoadInitia());

        Messenger.Broadcast(Messages.IntroFinished);
    }
}
