/*
 * Fills this object's Text with the profile username once a profile exists, polling every frame
 * until then.
 */
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class DisplayUsername : MonoBehaviour
{
    public IEnumerator Start()
    {
        while (!ProfileMan.HasProfile)
        {
            yield return null;
        }

        GetComponent<Text>().text = MonoSingleton<ProfileMan>.Instance.Profile.Username;
    }
}
