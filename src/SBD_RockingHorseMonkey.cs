using UnityEngine;

/// <summary>
/// Plays one of the two rocking horse clips at random, chosen by index 0 or 1 because the integer
/// Random.Range excludes its upper bound.
/// </summary>
class SBD_RockingHorseMonkey : MonoBehaviour
{
    static readonly string[] RockingHorseClips = new[] { "playgroundHorse1", "playgroundHorse2" };

    void Start()
    {
        var anim = GetComponent<Animation>();
        var clip = Random.Range(0, RockingHorseClips.Length);
        anim.Play(RockingHorseClips[clip]);
    }
}
