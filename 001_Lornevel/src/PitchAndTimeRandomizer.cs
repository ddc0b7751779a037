using UnityEngine;
using Lornevel;

public class PitchAndTimeRandomizer : MonoBehaviour
{
    [Range(0f, 1f)]
    public float offset = 0;

    void Start()
    {
        AudioSource aud = GetComponent<AudioSource>();
        if (aud == null)
        {
            Debug.LogWarning("No AudioSource to randomize pitch & time", gameObject);
            Destroy(this);
            return;
        }
        // Pitch ranges from 0.5 to 0.5 + offset, so it stays at or below 1.5.
        aud.pitch = 0.5f + Random.value * offset;
        // Starts at a random point in the clip. aud.clip has to be assigned.
        aud.time = Random.Range(0f, aud.clip.length);
    }
}
