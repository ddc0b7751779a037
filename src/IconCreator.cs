using Lornevel;
using UnityEngine;

/// <summary>
/// Renders the backpack display of an actor into an icon texture. The display is copied in front
/// of the creator's own camera, drawn once into a render texture and read back into the icon.
/// </summary>
public class IconCreator : MonoSingleton<IconCreator>
{
    public static readonly int IconSize = 256;
    private static readonly int IconDepth = 16;
    private static readonly float DisplayDistance = 3.0f;
    private static readonly Vector3 StudioPosition = new Vector3(0, -1000, 0);

    private Camera iconCamera;
    private RenderTexture renderTexture;

    public override void Init()
    {
        transform.position = StudioPosition;
        iconCamera = gameObject.AddComponent<Camera>();
        iconCamera.clearFlags = CameraClearFlags.SolidColor;
        iconCamera.backgroundColor = new Color(0, 0, 0, 0);
        iconCamera.fieldOfView = 30;
        iconCamera.enabled = false;

        renderTexture = new RenderTexture(IconSize, IconSize, IconDepth);
        if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32))
        {
            renderTexture.format = RenderTextureFormat.ARGB32;
        }
        renderTexture.isPowerOfTwo = false;
        renderTexture.antiAliasing = 1;
        renderTexture.depth = IconDepth;
        renderTexture.Create();
    }

    /// <summary>
    /// Creates the icon of the display into icon (a new texture when icon is null). False when
    /// there is no display to draw.
    /// </summary>
    public bool TryCreateIcon(ActorDisplay display, ref Texture2D icon)
    {
        if (display == null)
        {
            return false;
        }
        if (icon == null)
        {
            icon = new Texture2D(IconSize, IconSize, TextureFormat.RGBA32, true);
        }
        Render(display, icon);
        return true;
    }

    /// <summary>
    /// Draws the display again into an existing icon, e.g. after the actor changed looks.
    /// </summary>
    public void UpdateIcon(ActorDisplay display, Texture2D icon)
    {
        if (display == null || icon == null)
        {
            return;
        }
        Render(display, icon);
    }

    private void Render(ActorDisplay display, Texture2D icon)
    {
        GameObject model = Instantiate(display.gameObject);
        model.SetActive(true);
        model.transform.SetParent(transform, false);
        model.transform.localPosition = Vector3.forward * DisplayDistance;
        model.transform.localRotation = Quaternion.identity;

        if (!renderTexture.IsCreated())
        {
            renderTexture.Create();
        }
        iconCamera.targetTexture = renderTexture;
        iconCamera.Render();
        iconCamera.targetTexture = null;

        RenderTexture.active = renderTexture;
        icon.ReadPixels(new Rect(0, 0, Mathf.Min(icon.width, IconSize), Mathf.Min(icon.height, IconSize)), 0, 0);
        icon.Apply();
        RenderTexture.active = null;

        model.SetActive(false);
        Destroy(model);
    }
}
