/*
 * Each time a sheep is enabled, it gets a random animation trigger, animation speed and uniform
 * scale. It deactivates itself once it has been active for more than `lifetime` seconds.
 */
using System;
using UnityEngine;

using Random = UnityEngine.Random;

public class DreamMachineSheep : MonoBehaviour
{
    static readonly float minAnimSpeed = 0.75f;
    static readonly float maxAnimSpeed = 1.25f;

    static readonly float minScale = 0.5f;
    static readonly float maxScale = 1.0f;

    static readonly float lifetime = 25f; // recycle sheep after 25 seconds

    public string[] animTriggers;

    private float spawnTime; // time when OnEnable is called
                               

    void OnEnable()
    {
        var anim = GetComponent<Animator>();
        anim.SetTrigger(animTriggers[Random.Range(0, animTriggers.Length)]);
        // The speed is a float between 0.75 and 1.25.
        anim.speed = Random.Range(minAnimSpeed, maxAnimSpeed);

        var randomScale = Random.Range(minScale, maxScale);
        transform.localScale = new Vector3(randomScale, randomScale, randomScale);

        // This resets on every enable, so the lifetime counts from the latest activation.
        spawnTime = Time.time;
    }

    public void Update()
    {
        if(gameObject.activeSelf && Time.time - spawnTime > lifetime)
        {
            gameObject.SetActive(false);
        }
    }
}
