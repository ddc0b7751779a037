/*
 * Drives one feedback marker: Awake caches the renderer and hides the object, and each Show method
 * swaps in its material before reactivating it.
 */
using UnityEngine;

public class MasterMindFeedback : MonoBehaviour
{
    public Material completelyCorrectMaterial;
    public Material colorCorrectMaterial;
    
    private MeshRenderer _renderer;

    void Awake()
    {
        _renderer = GetComponent<MeshRenderer>();
        // Starts hidden, so a marker appears only after a Show call.
        Hide();
    }

    public void ShowCompletelyCorrect()
    {
        _renderer.material = completelyCorrectMaterial;
        gameObject.SetActive(true);
    }

    public void ShowColorCorrect()
    {
        _renderer.material = colorCorrectMaterial;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
