/*
 * Holds a weed's index plus its raking prefab, sound and volume. CopyTo adds a new instance to
 * another object and copies all four fields.
 */
using UnityEngine;
using System;

public class WeedBehaviour : MonoBehaviour, IClonableBehaviour
{
  public int index;
  public GameObject rakingPrefab;
  public AudioClip rakeSound;
  [Range(0f, 1f)]
  public float rakeVolume;

  public MonoBehaviour CopyTo(GameObject obj)
  {
    WeedBehaviour ret = obj.AddComponent<WeedBehaviour>();
    ret.index = this.index;
    ret.rakingPrefab = this.rakingPrefab;
    ret.rakeSound = this.rakeSound;
    ret.rakeVolume = this.rakeVolume;
    return ret;
  }
}
