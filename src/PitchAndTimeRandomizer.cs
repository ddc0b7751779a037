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
        // Pitch ranges from 1 - offset / 2 to 1 + offset / 2, so it stays between 0.5 and 1.5.
        aud.pitch = 1f + (Random.value - 0.5f) * offset;
        // Starts at a random point in the clip. aud.clip has to be assigned.
        aud.time = Random.Range(0f, aud.clip.length);
    }
}
