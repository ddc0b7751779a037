/*
 * Sets the onsen material to clean blue on Awake and switches it between dirty brown and clean
 * blue when asked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Lornevel;
using Lornevel.Story;

public class OnsenBehaviour : MonoBehaviour {
    public Renderer onsenRenderer;
    public Color cleanBlue;
    public Color dirtyBrown;

    void Awake () {
        SetColor (cleanBlue);
    }

    public void MakeDirty () {
        SetColor (dirtyBrown);
    }

    public void MakeClean () {
        SetColor (cleanBlue);
    }

    private void SetColor (Color color) {
        // Renderer.material returns this renderer's own material instance, so the change does not
        // reach other renderers that share the asset.
        onsenRenderer.material.color = color;
    }
}
