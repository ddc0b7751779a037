using UnityEngine;

/// <summary>
/// Starts a flame's sound and particles once, skipping whichever of the two is not assigned.
/// </summary>
public class GraveYardFlame : MonoBehaviour
{
    public AudioSource fireSound;
    public ParticleSystem flames;

    private bool lit = false;

    public void Litup()
    {
        // Repeat calls stop here, so the sound and particles start only once.
        if (lit)
        {
            return;
        }

        lit = true;
        if (fireSound)
        {
            fireSound.Play();
        }

        if (flames)
        {
            flames.Play();
        }
    }
}
