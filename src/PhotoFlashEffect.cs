using UnityEngine;

/// <summary>
/// A camera image effect that flashes the screen, like a photo being taken. It holds its settings;
/// Flash sets the flash to full strength, and it fades out over flashTime.
/// </summary>
public class PhotoFlashEffect : MonoBehaviour
{
    public Color flashColor = Color.white;
    public float flashTime = 0.2f;
    public iTween.EaseType flashEase = iTween.EaseType.linear;
    public Shader photoFlashShader;

    /// <summary>
    /// How strong the flash is now: 1 right after Flash, 0 when it has faded.
    /// </summary>
    public float Intensity { get; private set; }

    public void Flash()
    {
        Intensity = 1f;
    }

    private void Update()
    {
        if (Intensity <= 0f)
        {
            return;
        }
        Intensity = flashTime > 0f ? Mathf.Max(0f, Intensity - Time.deltaTime / flashTime) : 0f;
    }
}
