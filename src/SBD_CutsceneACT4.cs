/*
 * Waits each frame until a profile exists and its achievement info is present, then fires the
 * Dierie4 button action once.
 */
using UnityEngine;
using System.Collections;

using Lornevel;
using Lornevel.Networking;

public class SBD_CutsceneACT4 : MonoBehaviour
{
    // Use this for initialization
    IEnumerator Start ()
    {
        while (!ProfileMan.HasProfile)
            yield return null;
        while (!ProfileMan.Instance.Profile.HasAchievementInfo)
            yield return null;
        Actions.PressedButtonAction("Dierie4");
    }
}
