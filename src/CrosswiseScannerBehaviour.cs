/*
 * Each of the four methods shows or hides one inspector-assigned object and leaves the others
 * alone, so scene states can combine them freely.
 */
using UnityEngine;

public class CrosswiseScannerBehaviour : MonoBehaviour
{
    public GameObject scanner;
    public GameObject lockableBox;
    public GameObject microscopeLens;
    public GameObject wasilango;

    public void ShowScanner(bool show)
    {
        scanner.SetActive(show);
    }

    public void ShowLockableBox(bool show)
    {
        lockableBox.SetActive(show);
    }

    public void ShowMicroscopeLens(bool show)
    {
        microscopeLens.SetActive(show);
    }

    public void ShowWasilango(bool show)
    {
        wasilango.SetActive(show);
    }

}
