using UnityEngine;

/// <summary>
/// A shot fired by the bird: it flies straight ahead, breaks the first breakable it hits and is
/// gone, or disappears after lifeTime seconds. The bird itself is not hit by its own shots.
/// </summary>
public class DeVliegendeVogelProjectile : MonoBehaviour
{
    public float speed = 10f;
    public float lifeTime = 2f;

    private void Start()
    {
        Destroy(gameObject, lifeTime);
    }

    private void Update()
    {
        transform.position += Vector3.right * speed * Time.deltaTime;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        Hit(other.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        Hit(other.gameObject);
    }

    private void Hit(GameObject other)
    {
        if (other.GetComponentInParent<DeVliegendeVogelPlayer>() != null)
        {
            return;
        }
        var breakable = other.GetComponentInParent<DeVliegendeVogelBreakable>();
        if (breakable != null)
        {
            breakable.Break(transform.position);
            Destroy(gameObject);
        }
    }
}
