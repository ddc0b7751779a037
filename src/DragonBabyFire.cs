/*
 * Emits fire particles from startFire until stopFire seconds after the call.
 */
using System.Collections;
using UnityEngine;

public class DragonBabyFire : MonoBehaviour
{
    public ParticleSystem fireParticles;

    public void Fire(float startFire, float stopFire)
    {
        StartCoroutine(DoFire(startFire, stopFire));
    }

    private IEnumerator DoFire(float startFire, float stopFire)
    {
        var emission = fireParticles.emission;
        yield return new WaitForSeconds(startFire);
        fireParticles.Play();
        emission.enabled = true;
        // Waits the remaining span, e.g. startFire 0.5 and stopFire 2.0 give 1.5 seconds of fire.
        yield return new WaitForSeconds(stopFire - startFire);
        emission.enabled = false;
    }
}
