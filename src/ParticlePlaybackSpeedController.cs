/*
 * Sets the particle system's simulation speed to playbackSpeed once, at Start.
 */
using UnityEngine;

[System.Obsolete]
public class ParticlePlaybackSpeedController : MonoBehaviour
{
    public ParticleSystem particles;
    public float playbackSpeed = 1.0f;

    void Start()
    {
        // MainModule is a struct that writes through to its particle system, so setting the local
        // copy takes effect.
        ParticleSystem.MainModule mm = particles.main;
        mm.simulationSpeed = playbackSpeed;
    }
    
}
