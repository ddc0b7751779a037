using UnityEngine;

/// <summary>
/// Moves this object toward the player at up to maxSpeed. It plays a looping move sound whose
/// volume and pitch rise with that speed and with how close the player is to audioSourceTarget.
/// </summary>
public class VeiligeitAudioHelper : MonoBehaviour
{
    public float maxSpeed;
    public AudioClip cameraMoveClip;
    public Transform audioSourceTarget;
    public float falloff;
    AudioSource moveSource;
    public float pitchMultiplier = 0.1f;

    void Awake()
    {
        // The source starts silent and looping, so Update only has to adjust volume and pitch.
        moveSource = gameObject.AddComponent<AudioSource>();
        moveSource.loop = true;
        moveSource.clip = cameraMoveClip;
        moveSource.volume = 0;
        moveSource.Play();
    }

    void Update()
    {
        GameObject target = GameController.Instance.Player;
        if (target != null)
        {
            float maxDelta = maxSpeed * Time.deltaTime;
            Vector3 targetMove = target.transform.position - transform.position;
            if (targetMove.magnitude > maxDelta)
                targetMove = targetMove.normalized * maxDelta;
            transform.position += targetMove;
            //update sound.
            float dist = Vector3.Distance(target.transform.position, audioSourceTarget.position);
            // Beyond falloff the last volume and pitch are kept, not reset.
            if (dist < falloff)
            {
                // Example: dist 2, falloff 10 and full speed give volume 0.8 and pitch 1 +
                // pitchMultiplier.
                float modifier = 1 - dist / falloff;
                float speedModifier = targetMove.magnitude / maxDelta;
                modifier *= speedModifier;
                moveSource.volume = modifier;
                moveSource.pitch = 1 + speedModifier * pitchMultiplier;
            }
        }
    }
}
