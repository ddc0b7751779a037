/*
 * A clickable ball that counts down hits until it should explode. Each HitBall pushes it away from
 * the click point with an upward impulse and plays a sound whose pitch rises with the hits taken
 * so far. Collisions play a shorter sound, with volume set by impact speed. While InCeiling is
 * set, hits give no upward push.
 */
using UnityEngine;
using System;
using Lornevel;

public class BouncyBall : MonoBehaviour, ISoundEffect {
    public AudioSource ballSound;
    public AudioClip ballSoundLong, ballSoundShort;
    public bool InCeiling { get; set; }

    private static readonly int amountOfClicksNeeded = 10;
    private static readonly float maxSpeedForSound = 15f;
    /// <summary>
    /// Pitch is raised by this factor once per hit taken: after 2 hits it is 1.0594^2 ≈ 1.122.
    /// </summary>
    private static readonly float noteMultiplier = 1.0594f;

    private Rigidbody2D rigidbodyBall;
    private CircleCollider2D circleCollider;
    private int amountOfClicksLeft;
	public float minimumPitch = 0.75f;
	public float maximumPitch = 2.25f;
    public int score = 5;
    public float minForce = 5f, maxForce = 10f;

    public float Life
    {
        // Goes from 0 when fresh to 1 when no clicks are left: with 6 of 10 left, 1 - 0.6 = 0.4.
        get { return 1f - ((float)      amountOfClicksLeft / amountOfClicksNeeded); }
    }

    public Collider2D Collider
    {
        get { return circleCollider; }
    }

    void Awake()
    {
        rigidbodyBall = GetComponent<Rigidbody2D>();
        circleCollider = GetComponent<CircleCollider2D>();
        // Puts the click count in place before the first spawn.
        ResetBall();
    }

    public void ResetBall()
    {
        rigidbodyBall.velocity = Vector2.zero;
        amountOfClicksLeft = amountOfClicksNeeded;
    }

    public void HitBall(Vector3 worldPos)
    {
        Vector2 velocity = rigidbodyBall.velocity;
        // Removes any downward speed, so a hit always starts from a stop or a rise.
        velocity.y = Mathf.Max(velocity.y, 0);
        rigidbodyBall.velocity = velocity;
        Vector2 dir = transform.position - worldPos;
        // The push always points away from the click on the x axis and upward on the y axis.
        dir.y = Mathf.Abs(dir.y);
        // Hits near the centre give about minForce and hits at the rim give about maxForce. d is
        // not clamped, so a point beyond the radius gives more than maxForce.
        float d = dir.magnitude / circleCollider.radius;
        dir.Normalize();
        Vector2 force = (minForce + ((maxForce - minForce) * d)) * dir;
        force.y = Mathf.Max(force.y, minForce);
        if (!InCeiling)
        {
            force.y = Mathf.Max(force.y, minForce);
        }
        else
        {
            // The ceiling setup lets the ball pass down through the ceiling, so upward force is
            // zeroed and the hit cannot send it back through.
            force.y = 0;
        }
        rigidbodyBall.AddForce(force, ForceMode2D.Impulse);
        amountOfClicksLeft--;
        PlaySound(1);
    }

    public bool DoesBallNeedToExplode()
    {
        // Zero or below counts, so extra hits past the limit still report true.
        return (amountOfClicksLeft <= 0);
    }

    public void ExplodeBall()
    {
        this.gameObject.SetActive(false);
    }

    public void AddForceImpusle(Vector2 force)
    {
        rigidbodyBall.AddForce(force, ForceMode2D.Impulse);
    }

    public void PlaySound(float volume, bool shortVersion = false)
    {
        ballSound.pitch = Mathf.Pow(noteMultiplier, (amountOfClicksNeeded - amountOfClicksLeft));
        if (shortVersion)
            ballSound.PlayOneShot(ballSoundShort, volume * ballSound.volume);
        else
            ballSound.PlayOneShot(ballSoundLong, volume * ballSound.volume);
    }

    public void SyncWithGameVolume()
    {
        ballSound.volume = GameController.Instance.SoundEffectsMan.Volume;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // An impact at 7.5 units/s gives volume 0.5; 15 or faster gives full volume.
        float volume = Mathf.Clamp01(other.relativeVelocity.magnitude / maxSpeedForSound);
        PlaySound(volume, true);
    }
}
