/*
 * Waits each frame until the story's actors have started, then sets the configured color as the
 * scene's fog color.
 */
using System.Collections;
using UnityEngine;

public class FogChanger : MonoBehaviour
{
    public Color color;

    IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }
        RenderSettings.fogColor = color;
    }
}
