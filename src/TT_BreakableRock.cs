/*
 * Shatters a rock once. Break gives each part a Rigidbody with random impulses and torque, plays
 * the child particle systems, scatters stonePickup copies and can shake the screen through
 * TT_Controller. A coroutine then waits, shrinks the parts to nothing and destroys them. Last, it
 * turns off the rock's collider, applies its pathfinding graph update and destroys the rock. Break
 * runs when a falling TT_Hero collides with the rock, or when another component calls it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TT_BreakableRock : MonoBehaviour
{
    public GameObject stonePickup;
    public GameObject[] parts;
    public int dropCount = 3;
    public float spawnRange = 2f;
    public float drag;
    public float minExplosionForce = 5f;
    public float maxExplosionForce = 5f;
    public float maxTorque = 0.05f;

    ParticleSystem[] _particles;
    /// <summary>
    /// Set on the first Break so later calls from another collision or a TT_TimeZone do nothing.
    /// </summary>
    bool _isBroken;

    public void Break(bool performShake = true)
    {
        if (_isBroken)
        {
            return;
        }

        _isBroken = true;
        var position = transform.position;

        for (int i = 0; i < parts.Length; i++)
        {
            var rigidBody = parts[i].GetComponent<Rigidbody>();
            // Parts without a Rigidbody get one here so the impulses below have something to act
            // on.
            if (rigidBody == null)
            {
                rigidBody = parts[i].AddComponent<Rigidbody>();
            }

            rigidBody.drag = drag;
            // The direction runs from the part's centre of mass toward the rock's pivot. It is
            // normalised so only the random size between minExplosionForce and maxExplosionForce
            // sets the strength.
            var explosionForce = position - rigidBody.worldCenterOfMass;
            explosionForce.Normalize();
            rigidBody.AddForce(explosionForce * UnityEngine.Random.Range(minExplosionForce, maxExplosionForce), ForceMode.Impulse);
            // Upward impulse at half the range; with the defaults of 5 and 5 it is always 2.5.
            rigidBody.AddForce(Vector3.up * UnityEngine.Random.Range(minExplosionForce / 2f, maxExplosionForce / 2f), ForceMode.Impulse);
            // Each axis gets its own random torque in 0..maxTorque, applied with the default force
            // mode rather than as an impulse.
            rigidBody.AddTorque(UnityEngine.Random.Range(0f, maxTorque), UnityEngine.Random.Range(0f, maxTorque), UnityEngine.Random.Range(0f, maxTorque));
        }

        _particles = GetComponentsInChildren<ParticleSystem>();
        foreach (var particle in _particles)
        {
            particle.Play();
        }

        SpawnStones();

        // The parts are cleaned up later by the coroutine, so the rock object lives about 1.6
        // seconds of TT_Time after breaking.
        StartCoroutine(DoDestroyParts());

        if (performShake)
        {
            TT_Controller.Instance.screenShake.Shake(0.2f, 5, 10f);
        }
    }

    void SpawnStones()
    {
        for (var i = 0; i < dropCount; i++)
        {
            // Pickups land on a square of side 2 * spawnRange in XZ at the rock's height. They are
            // parented to the rock's parent, so destroying the rock does not take them with it.
            Instantiate(stonePickup, transform.position + new Vector3(UnityEngine.Random.Range(-spawnRange, spawnRange), 0, UnityEngine.Random.Range(-spawnRange, spawnRange)), Quaternion.identity, transform.parent);
        }
    }

    IEnumerator DoDestroyParts()
    {
        // The parts sit for 1.25 s, then shrink linearly to zero over 0.375 s, both counted in
        // TT_Time.
        var partStayingTime = 1.25f;
        var timePassed = 0f;
        var partScaleTime = 0.375f;
        var vectorOne = Vector3.one;

        while (timePassed < partStayingTime)
        {
            timePassed += TT_Time.DeltaTime;
            yield return null;
        }

        timePassed = 0f;

        while (timePassed < partScaleTime)
        {
            timePassed += TT_Time.DeltaTime;
            var timeRatio = timePassed / partScaleTime;
            foreach (var part in parts)
            {
                // Scale is set outright rather than multiplied, so any earlier part scale is
                // replaced; halfway through the shrink every part is at 0.5.
                part.transform.localScale = vectorOne * (1f - timeRatio);
            }

            yield return null;
        }

        foreach (var part in parts)
        {
            Destroy(part);
        }

        // The collider is switched off before the GraphUpdateScene on this object is applied, and
        // the rock is destroyed only after that.
        GetComponent<Collider>().enabled = false;
        GetComponent<Pathfinding.GraphUpdateScene>().Apply();
        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision collision)
    {
        // The hero is looked up on the collider first, then on its parents. Only a hero whose
        // IsFalling is true breaks the rock, and it uses the default screen shake.
        var hero = collision.collider.GetComponent<TT_Hero>() ?? collision.collider.GetComponentInParent<TT_Hero>();
        if (hero != null && hero.IsFalling)
        {
            Break();
        }
    }
}
