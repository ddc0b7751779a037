// Stand-in for the Unify Community HUDFPS script: measures frames per second over half-second intervals.
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    /// <summary>Frames per second of the last interval.</summary>
    public float FPS { get; private set; }

    private float accum;
    private int frames;
    private float timeleft;

    private void Start()
    {
        timeleft = updateInterval;
    }

    private void Update()
    {
        timeleft -= Time.deltaTime;
        if (Time.deltaTime > 0f)
        {
            accum += Time.timeScale / Time.deltaTime;
        }
        frames++;
        if (timeleft <= 0f)
        {
            FPS = accum / frames;
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
    }
}
