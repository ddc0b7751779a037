/*
 * Puts a house's fires out with a watering-can animation. ExtinguishFire creates the can once
 * under wateringCanSpot, plays the pour sound and waits bucketPourDelay. It then starts a second
 * coroutine that stops particle looping, shrinks each fire to zero scale over
 * TimeForFireToExtinguish, waits for all particles to stop and deactivates the fires. Meanwhile
 * the first coroutine hides the can once its animation ends. Start adds the AudioSource and
 * SoundEffect that this sequence relies on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Burning house logic. Handles extinguishing the house.
/// </summary>
public class BurningHouse : MonoBehaviour
{
    /// <summary>
    /// Seconds over which each fire shrinks from its start scale to zero.
    /// </summary>
    private const float TimeForFireToExtinguish = 1.0f;

    /// <summary>
    /// Seconds between the pour sound starting and the fires beginning to shrink.
    /// </summary>
    private static readonly float bucketPourDelay = 3f;
    public GameObject[] fires;
    public GameObject wateringCanPrefab;
    public AudioClip wateringAudio;

    public Transform wateringCanSpot;

    private GameObject wateringCanInstance;
    private Animation wateringCanAnim;

    private void Start()
    {
        // AnimateWateringHouse reads this AudioSource directly, so it must exist before
        // ExtinguishFire is called.
        if (GetComponent<AudioSource>() == null)
            gameObject.AddComponent<AudioSource>();
        if (GetComponent<SoundEffect>() == null)
            gameObject.AddComponent<SoundEffect>();
    }

    public void SetOnFire(bool onFire)
    {
        for (int i = 0; i < fires.Length; i++)
        {
            fires[i].SetActive(onFire);
        }
    }

    public void ExtinguishFire()
    {
        StartCoroutine(AnimateWateringHouse());
    }

    private IEnumerator AnimateWateringHouse()
    {
        #region Initialize watering can

        // The can is instantiated only once, then reused and hidden between pours.
        if (wateringCanInstance == null)
        {
            wateringCanInstance = Instantiate(wateringCanPrefab);
            wateringCanInstance.transform.parent = wateringCanSpot.transform;
            wateringCanInstance.transform.localPosition = Vector3.zero;
            wateringCanAnim = wateringCanInstance.GetComponentInChildren<Animation>();
        }

        #endregion

        wateringCanInstance.gameObject.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(wateringAudio);
        yield return new WaitForSeconds(bucketPourDelay);

        // This runs as its own coroutine, so the fires shrink while this coroutine waits on the
        // can animation.
        StartCoroutine(ExtinguishFireUpdate());

        while (wateringCanAnim.isPlaying)
        {
            yield return null;
        }

        wateringCanInstance.gameObject.SetActive(false);
    }

    private IEnumerator ExtinguishFireUpdate()
    {
        // Start scales are stored so each fire lerps down from its own size.
        Vector3[] startScales = new Vector3[fires.Length];
        List<ParticleSystem> particles = new List<ParticleSystem>();

        for (int i = 0; i < fires.Length; i++)
        {
            startScales[i] = fires[i].transform.localScale;

            ParticleSystem[] subParticles = fires[i].GetComponentsInChildren<ParticleSystem>();
            for (int j = 0; j < subParticles.Length; j++)
            {
                var main = subParticles[j].main;
                // With looping off, each particle system ends by itself, which the wait loop below
                // depends on.
                main.loop = false;
                particles.AddRange(subParticles);
            }
        }

        float time = 0;
        while (time < TimeForFireToExtinguish)
        {
            time += Time.deltaTime;
            for (int i = 0; i < fires.Length; i++)
            {
                // At 0.5 seconds each fire is at half its start scale; Lerp clamps t above 1, so
                // the last frame lands exactly on zero.
                fires[i].transform.localScale = Vector3.Lerp(startScales[i], Vector3.zero, time / TimeForFireToExtinguish);
            }
            yield return null;
        }

        bool particlesPlaying = true;
        // Polls once per frame until no collected particle system reports that it is playing.
        while (particlesPlaying)
        {
            particlesPlaying = false;
            for (int i = 0; i < particles.Count; i++)
            {
                if (particles[i].isPlaying)
                {
                    particlesPlaying = true;
                    break;
                }
            }
            yield return null;
        }

        for (int i = 0; i < fires.Length; i++)
        {
            // The fires are deactivated only after their particles finish, so running effects are
            // not cut off.
            fires[i].SetActive(false);
        }
    }
}
