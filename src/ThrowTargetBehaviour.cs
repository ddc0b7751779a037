/*
 * Drives a target in the throw zone that can throw objects, be hit, or expire. Start can schedule
 * an automatic throw after delayBeforeThrow and a timed removal after lifeTime. It also looks up
 * the shared ThrowZoneController, which supplies sounds, landing points and hit handling. A throw
 * tweens a spawned object onto the player or onto a random landing point, then destroys it with an
 * impact effect. Once hit, the target spins with a bounce and is removed with a particle effect,
 * while an expired target shrinks away instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel;

public class ThrowTargetBehaviour : MonoBehaviour
{
    public float destroyDelay = 0.75f;
    private float startScaleFactor = 0.1f;
    private float scaleTime = 0.4f;
    private float rotationDegreesOnHit = 270;
    private float bounceTime = 2;
    private float throwDuration = 1;


    public float chanceToHitPlayer;


    public bool disappears;
    public float lifeTime;


    public bool throwsAutomatically;
    public float delayBeforeThrow;
    public GameObject hitParticleEffect;
    public Transform particleEffectPosition;
    public GameObject destroyParticleEffect;

    public Transform throwObjectPosition;
    public GameObject throwObject;
     
    private bool isHit;
    private bool hitPlayer;

    private ThrowZoneController controller;

    public void Start()
    {
        isHit = false;
        if (throwsAutomatically)
        {
            StartCoroutine("ThrowObject");
        }
        if (disappears)
        {
            StartCoroutine("DestroyAfterLifeTime");
        }
        // Needs a scene object named ThrowZone; the coroutines started above first wait, so
        // controller is set before they use it.
        controller = GameObject.Find("ThrowZone").GetComponent<ThrowZoneController>();
    }

    private void IsHit()
    {
        controller.PlayRandomSound(controller.enemyHitSounds, 0.1f,0.8f);

        // Setting isHit before the delayed coroutines resume makes ThrowObject skip its throw and
        // DestroyAfterLifeTime skip its removal.
        isHit = true;
        StartCoroutine(DestroyOnHit());
        StopCoroutine(DestroyAfterLifeTime());
        StopCoroutine(ThrowObject());
    }

    //on hit animation
    private IEnumerator DestroyOnHit()
    {
        if (gameObject != null)
        {
            // Spins to 270 degrees on X with a bounce over bounceTime, then DestroyObject takes
            // its hit branch because isHit is already set.
            iTween.RotateTo(this.gameObject, iTween.Hash(iTweenX.x, rotationDegreesOnHit, iTweenX.time, bounceTime, iTweenX.easeType, iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(bounceTime);
            StartCoroutine(DestroyObject());
        }
    }

    private IEnumerator ThrowObject()
    {
        yield return new WaitForSeconds(delayBeforeThrow);
        if (!isHit)
        {
            Throw();
        }
    }

    public void Throw()
    {
        controller.PlayRandomSound(controller.throwSounds, 0.1f, 0.8f);

        gameObject.GetComponent<Animator>().SetTrigger("Throw");
        Vector3 spawnPosition = throwObjectPosition.transform.position;
        Quaternion spawnRotation = gameObject.transform.rotation;

        GameObject throwedObject = Instantiate(throwObject, spawnPosition, spawnRotation);
        // The roll is in [0, 1], so with chanceToHitPlayer 0.3 about 30% of throws target the
        // player, and a value of 1 targets it every time.
        float randomHitPlayer = Random.Range(0f, 1f);

        if (randomHitPlayer <= chanceToHitPlayer)
        {
            hitPlayer = true;
            iTween.MoveTo(throwedObject, iTween.Hash(iTweenX.position, Lornevel.MonoSingleton<GameController>.Instance.Player.transform.position, iTweenX.time,
                throwDuration, iTweenX.easeType, iTween.EaseType.easeInSine));
        }
        else
        {
            // The integer overload excludes the upper bound, so the index stays within
            // throwObjectPositions, which must not be empty.
            int randomHitPosition = Random.Range(0, controller.throwObjectPositions.Length);
            iTween.MoveTo(throwedObject, iTween.Hash(iTweenX.position, controller.throwObjectPositions[randomHitPosition].transform.position, iTweenX.time,
            throwDuration, iTweenX.easeType, iTween.EaseType.easeInSine));
        }
        StartCoroutine("DestroyThrowObject", throwedObject);
    }

    private IEnumerator DestroyThrowObject(GameObject go)
    {
        // Waiting throwDuration matches the tween time, so the object is removed when it lands.
        yield return new WaitForSeconds(throwDuration);
        Quaternion spawnRotation = this.gameObject.transform.rotation;
        //effect
        GameObject effect = Instantiate(hitParticleEffect, go.transform.position, spawnRotation);

        Destroy(go);
        controller.PlayRandomSound(controller.impactSounds, 0.1f, 0.8f);

        if (hitPlayer)
        {
            controller.OnHitPlayer();
            // Cleared after reporting, so the next throw counts as a miss unless its own roll sets
            // it again.
            hitPlayer = false;
        }
        yield return new WaitForSeconds(0.5f);
        Destroy(effect);
    }

    private IEnumerator DestroyAfterLifeTime()
    {
        yield return new WaitForSeconds(lifeTime);
        if (!isHit)
        {
            StartCoroutine(DestroyObject());
        }
    }

    //destroy animation
    private IEnumerator DestroyObject()
    {
        if (gameObject != null)
        {
            if (isHit)
            {
                Quaternion spawnRotation = gameObject.transform.rotation;
                GameObject effect = Instantiate(destroyParticleEffect, particleEffectPosition.transform.position, spawnRotation);
                yield return new WaitForSeconds(destroyDelay);
                Destroy(effect);

            }
            else
            {
                iTween.ScaleTo(this.gameObject, iTween.Hash(iTweenX.scale, gameObject.transform.localScale * startScaleFactor, iTweenX.time, scaleTime, iTweenX.easeType, iTween.EaseType.easeOutQuad));
                yield return new WaitForSeconds(scaleTime);
            }
            Destroy(gameObject);
        }
    }

    public void OnClick()
    {
        controller.OnClickPrefab(this.gameObject);
    }
}
