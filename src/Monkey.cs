using UnityEngine;

/// <summary>
/// Shows a monkey as happy or hungry by switching between its two looks; a look left unset is
/// skipped.
/// </summary>
public class Monkey : MonoBehaviour
{
    public GameObject happyLook;
    public GameObject hungryLook;

    public void SetHappy()
    {
        SetMood(true);
    }

    public void SetHungry()
    {
        SetMood(false);
    }

    private void SetMood(bool happy)
    {
        if (happyLook != null)
        {
            happyLook.SetActive(happy);
        }
        if (hungryLook != null)
        {
            hungryLook.SetActive(!happy);
        }
    }
}
