/*
 * When picked up, the pickup hides itself, tells its parent obstacle, and plays its particle
 * effect at its own position.
 */
using UnityEngine;

public class DeVliegendeVogelPickup : MonoBehaviour
{
    public ParticleSystem PickupParticle;

    public DeVliegendeVogelBaseObstacle Parent { get; set; }

    public SpriteRenderer spriteRenderer;
    public Sprite[] sprites;
    /// <summary>
    /// The playlist is static, so it is built from the sprites of the first pickup that wakes and
    /// is then shared by every pickup.
    /// </summary>
    private static Playlist<Sprite> spritePlayList;

    private void Awake()
    {
        if(spritePlayList == null)
        {
            spritePlayList = new Playlist<Sprite>(sprites);
        }
    }

    /// <summary>
    /// Pickup has been picked up.
    /// </summary>
    public void PickedUp()
    {
        gameObject.SetActive(false);
        Parent.PickupTaken();

        PickupParticle.transform.position = transform.position;
        PickupParticle.Simulate(0f);
        PickupParticle.Play();
    }

    private void UpdateVisual()
    {
        spriteRenderer.sprite = spritePlayList.Next();
    }
}
