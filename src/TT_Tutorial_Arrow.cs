/*
 * Arrow settings: the transform to point at and the gap to leave.
 */
using UnityEngine;

public struct TT_Tutorial_Arrow
{
  public float DistanceToKeep { get; set; }
  public Transform To { get; set; }
}
