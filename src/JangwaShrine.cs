/*
 * Switches a shrine between three looks by turning a set of objects and its bars on or off and
 * swapping its renderer's material. Callers pick the look by passing a VisualState to
 * SetShrineVisual.
 */
using UnityEngine;

public class JangwaShrine : MonoBehaviour
{
    [SerializeField] private Material shrineNotActiveMaterial;
    
    [SerializeField] private Material shrineActiveMaterial;

    [SerializeField] private MeshRenderer shrineRenderer;

    [SerializeField] private GameObject jailbars;

    [SerializeField] private GameObject[] hideOnDisabled;

    public void SetShrineVisual(VisualState visualState)
    {
        switch (visualState)
        {
            case VisualState.Disabled:
                // Disabled hides the listed objects but leaves the jailbars as the previous call
                // set them.
                foreach (var item in hideOnDisabled)
                {
                    item.SetActive(false);
                }
                shrineRenderer.material = shrineNotActiveMaterial;

                break;

            case VisualState.Opened:

                foreach (var item in hideOnDisabled)
                {
                    item.SetActive(true);
                }
                shrineRenderer.material = shrineActiveMaterial;
                jailbars.SetActive(false);

                break;

            // Closed falls through to default, so any value outside the named three also gets the
            // closed look: objects shown, inactive material, bars shown.
            case VisualState.Closed:

            default:
                
                foreach (var item in hideOnDisabled)
                {
                    item.SetActive(true);
                }
                shrineRenderer.material = shrineNotActiveMaterial;
                jailbars.SetActive(true);

                break;
        }
    }

    public enum VisualState
    {
        Closed,
        Opened,
        Disabled
    }
}
