using UnityEngine;

/// <summary>
/// Copies this behaviour onto another object and returns the copy.
/// </summary>
public interface IClonableBehaviour
{
  MonoBehaviour CopyTo(GameObject obj);
}
