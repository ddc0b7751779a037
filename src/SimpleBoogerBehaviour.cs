using UnityEngine;

// This class destroys the booger when it collides with the "BoogerGoneTrigger".


public class SimpleBoogerBehaviour : MonoBehaviour
{

    /// <summary>
    /// Matches the other object by name, so renaming that object stops the destroy.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        GameObject go = other.gameObject;
        if(go.name == "BoogerGoneTrigger")
            Destroy(gameObject);
    }
}
