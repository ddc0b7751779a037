using UnityEngine;

/// <summary>
/// A camera image effect that changes the colour saturation of the screen: 1 leaves the colours as
/// they are, 0 makes them grey. It holds its setting.
/// </summary>
public class SaturateEffect : MonoBehaviour
{
    public float saturation = 1f;
}
