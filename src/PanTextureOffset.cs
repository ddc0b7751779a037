/*
 * Scrolls a material's main texture offset every frame by speed times frame time, and writes back
 * the starting offset when destroyed.
 */
using UnityEngine;

public class PanTextureOffset : MonoBehaviour
{

    public float panSpeedX;
    public float panSpeedY;
    public Material mat;

    private float panX;
    private float panY;

    private float origX;
    private float origY;

    private Vector2 offset = Vector3.zero;

    void Start()
    {
        origX = mat.mainTextureOffset.x;
        origY = mat.mainTextureOffset.y;

        panX = origX;
        panY = origY;
    }

    void Update()
    {
        panX += panSpeedX * Time.deltaTime;
        panY += panSpeedY * Time.deltaTime;

        offset.Set(panX, panY);
        mat.mainTextureOffset = offset;

        // Each axis jumps back to 0 once it passes 1, which keeps the stored value small.
        if (panX > 1)
            panX = 0;
        if (panY > 1)
            panY = 0;
    }

    void OnDestroy()
    {
        // Restores the offset read at Start, so the material is not left scrolled after this
        // object is gone.
        offset.Set(origX, origY);
        mat.mainTextureOffset = offset;
    }
}
