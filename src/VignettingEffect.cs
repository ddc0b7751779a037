using UnityEngine;

/// <summary>
/// A camera image effect that darkens the edges of the screen during cutscenes. The cutscene
/// controller switches it on or off through enabled.
/// </summary>
public class VignettingEffect : MonoBehaviour
{
}
