using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spybond's safe: the key goes into the lock and brings up the pincode pad; a correct pincode
/// opens the door. The colour key lies inside until taken. Parts left unset are skipped.
/// </summary>
public class SafeSpybondBehaviour : MonoBehaviour
{
    public GameObject doorClosed;
    public GameObject doorOpen;
    public GameObject keyInLock;
    public GameObject pincodePad;
    public GameObject colorKey;

    /// <summary>
    /// Seconds from the key going in to the pincode pad showing.
    /// </summary>
    public float keyTurnTime = 1f;

    /// <summary>
    /// Seconds from the right pincode to the door standing open.
    /// </summary>
    public float openTime = 1f;

    public void UseKey(Action onPincodePanelAppeared)
    {
        StartCoroutine(DoUseKey(onPincodePanelAppeared));
    }

    public void UsePincode(Action onOpened)
    {
        StartCoroutine(DoUsePincode(onOpened));
    }

    public void ShowOpen()
    {
        SetActive(doorClosed, false);
        SetActive(doorOpen, true);
        SetActive(pincodePad, false);
    }

    public void ShowTheSafeEmpty()
    {
        ShowOpen();
        RemoveColorKey();
    }

    public void RemoveColorKey()
    {
        SetActive(colorKey, false);
    }

    private IEnumerator DoUseKey(Action onPincodePanelAppeared)
    {
        SetActive(keyInLock, true);
        yield return new WaitForSeconds(keyTurnTime);
        SetActive(pincodePad, true);
        if (onPincodePanelAppeared != null)
        {
            onPincodePanelAppeared();
        }
    }

    private IEnumerator DoUsePincode(Action onOpened)
    {
        yield return new WaitForSeconds(openTime);
        ShowOpen();
        if (onOpened != null)
        {
            onOpened();
        }
    }

    private static void SetActive(GameObject part, bool active)
    {
        if (part != null)
        {
            part.SetActive(active);
        }
    }
}
