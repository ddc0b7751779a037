using System;
using UnityEngine;

/// <summary>
/// Animator and list of triggers.
/// </summary>
[Serializable]
public class AnimatedComponent
{
    public Animator animator;
    public string[] animationTriggers;
}
