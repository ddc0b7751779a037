using UnityEngine;

/// <summary>
/// A clip paired with the volume it should play at.
/// </summary>
[System.Serializable]
public struct AudioWithBaseVolume
{
  public AudioClip AudioSound;
  public float AudioVolume;
}
