/*
 * Gives a piece's material a mask texture that its own camera draws into. The camera stays off
 * until StartMask and turns off again in StopRendering.
 */
using UnityEngine;

public class MoleMaskedPiece : MonoBehaviour
{
    public Camera maskCamera;
    private MeshRenderer _renderer;
    private RenderTexture _mask;

    private void Awake()
    {
        maskCamera.gameObject.SetActive(false);
    }

    public void StartMask()
    {
        maskCamera.gameObject.SetActive(true);
        // On the first call, this creates a 64 by 64 texture, binds it to _MaskTex and to the
        // camera, and clears it with one SolidColor render. It then switches the camera to
        // Nothing, so later frames add to the mask instead of erasing it.
        if ( _mask == null)
        {
            _mask = new RenderTexture(64, 64, 0, RenderTextureFormat.ARGB32);
            _mask.Create();
            _renderer = GetComponent<MeshRenderer>();
            _renderer.material.SetTexture("_MaskTex", _mask);
            maskCamera.targetTexture = _mask;
            maskCamera.clearFlags = CameraClearFlags.SolidColor;
            maskCamera.Render();
            maskCamera.clearFlags = CameraClearFlags.Nothing;
        }
    }

    public void StopRendering()
    {
        maskCamera.gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        // Release frees the render texture's GPU memory.
        if (_mask != null)
        {
            _mask.Release();
        }
    }
}
