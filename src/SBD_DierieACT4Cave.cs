/*
 * Reports itself loaded to the scene loader once the story state is loaded and actors have
 * started, and does no other setup.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBD_DierieACT4Cave : MonoBehaviour, ISceneLoadable
{
    public bool IsLoadableLoaded
    {
        get;
        private set;
    }

    private IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        IsLoadableLoaded = true;
    }

    public bool UnregisterWhenFinished
    {
        get
        {
            return true;
        }
    }
}
