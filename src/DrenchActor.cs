/*
 * While enabled, swaps the renderer to the wet material and shows the drops. Disabling restores
 * the material saved at enable time and hides the drops.
 */
using UnityEngine;

public class DrenchActor : MonoBehaviour
{
    public Material wetMaterial;
    public GameObject drops;

    private Material origionalMaterial;

    private void OnEnable()
    {
        origionalMaterial = GetComponent<Renderer>().sharedMaterial;
        GetComponent<Renderer>().material = wetMaterial;
        drops.SetActive(true);
    }

    private void OnDisable()
    {
        GetComponent<Renderer>().material = origionalMaterial;
        drops.SetActive(false);
    }
}
