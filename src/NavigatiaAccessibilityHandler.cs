/*
 * Once the story state is loaded, shows the opened or the closed Navigatia object according to the
 * current story flag, then reports itself done as a loadable that unregisters when finished.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class NavigatiaAccessibilityHandler : MonoBehaviour, ISceneLoadable {
    public GameObject opened;
    public GameObject closed;
    private bool _isDone;

    public bool IsLoadableLoaded {
        get { return _isDone; }
    }

    public bool UnregisterWhenFinished {
        get { return true; }
    }

    private IEnumerator Start() {
        while (!GameController.Story.IsStoryStateLoaded) {
            yield return null;
        }
        var story = MonoSingleton<GameController>.Instance.CurrentStoryFlag;
        // Open only at the open-logbook story step or at the story finish. Every other flag shows
        // the closed object.
        var navigatiaOpened = story == Stories.STORY_OPEN_LOGBOOK || story == Stories.STORY_FINISH;
        opened.SetActive(navigatiaOpened);
        closed.SetActive(!navigatiaOpened);
        _isDone = true;
    }
}
