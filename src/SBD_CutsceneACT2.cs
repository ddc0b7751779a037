/*
 * Waits for a loaded profile with achievement info, then reports a pressed-button action named
 * Dierie2 through Actions.
 */
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

public class SBD_CutsceneACT2 : MonoBehaviour {
    private IEnumerator Start()
    {
        while (!ProfileMan.HasProfile)
            yield return null;
        while (!MonoSingleton<ProfileMan>.Instance.Profile.HasAchievementInfo)
            yield return null;
        Actions.PressedButtonAction("Dierie2");
    }
}
