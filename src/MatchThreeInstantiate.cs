using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is instantiate the balls you need to click on
/// </summary>
public class MatchThreeInstantiate : MonoBehaviour
{
    // Attach here all the preFabs you like to have as balls
    public Transform[] ballsArray;
    // how often the balls are instantiated
    public float instantiateSpeed = 0.5f;

    float time = 0.0f;
    bool started = false;
    /// <summary>
    /// Holds the inspector value so OnEnable can undo the speed-ups from SpeedUp.
    /// </summary>
    float initialInstantiateSpeed = 0.5f;

    void Awake()
    {
        initialInstantiateSpeed = instantiateSpeed;
    }

    void Update()
    {
        if (!started)
            return;

        time += Time.deltaTime;
        if (time >= instantiateSpeed)
        {
            // Rounding a range from -0.4 to Length-0.6 gives roughly equal odds for each index
            // from 0 to Length-1. For example, with 3 prefabs the range is -0.4 to 2.4.
            int ran = (int)Mathf.Round(Random.Range(-0.4f, ballsArray.Length - .6f));
            // The ball spawns at a random x between -0.4 and 0.9, on the spawner's own height.
            Transform ball = Instantiate(ballsArray[ran], new Vector3(Random.Range(-.4f, .9f), transform.position.y, 0), transform.rotation) as Transform;
            ball.parent = transform;
            time = 0.0f;
        }
    }

    public void StartGame()
    {
        StartCoroutine(DoStart());
    }

    IEnumerator DoStart()
    {
        // Spawning waits 2 seconds, the same time the intro scale-in takes.
        yield return new WaitForSeconds(2f);
        started = true;
        // The first speed-up comes after one second, then one every three seconds.
        InvokeRepeating("SpeedUp", 1.0f, 3.0f);
    }

    void OnEnable()
    {
        instantiateSpeed = initialInstantiateSpeed;
    }

    public void SpeedUp()
    {
        // Each call cuts the interval by about 4.8%. For example, 0.5 becomes 0.476, and after 20
        // calls it is about 0.19.
        instantiateSpeed = instantiateSpeed / 1.05f;
    }

    public void Stop()
    {
        // Stop does not cancel the repeating SpeedUp, so the interval keeps shrinking until
        // OnEnable resets it.
        started = false;
    }
}
