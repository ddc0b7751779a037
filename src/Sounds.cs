using System;
using UnityEngine;

/// <summary>
/// Clip sets that are picked from at random.
/// </summary>
[Serializable]
public class Sounds
{
    public AudioClip[] swipeSounds;            // Swipe sound array
    public AudioClip[] blastSounds;            // Blast sound array
    public AudioClip[] explosionSounds;		   //Explosion sound

}
