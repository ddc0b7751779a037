using UnityEngine;

/// <summary>
/// The safety goat's screen: shows one of its three images at a time, the default one, Hydira, or
/// Hydira talking with Najade.
/// </summary>
public class SafetyGoatScreenBehaviour : MonoBehaviour
{
    public GameObject defaultScreen;
    public GameObject hydiraScreen;
    public GameObject hydiraAndNajadeScreen;

    public void ShowDefaultScreen()
    {
        Show(defaultScreen);
    }

    public void ShowScreenHydira()
    {
        Show(hydiraScreen);
    }

    public void ShowScreenHydiraAndNajade()
    {
        Show(hydiraAndNajadeScreen);
    }

    private void Show(GameObject screen)
    {
        foreach (GameObject image in new[] { defaultScreen, hydiraScreen, hydiraAndNajadeScreen })
        {
            if (image != null)
            {
                image.SetActive(image == screen);
            }
        }
    }
}
