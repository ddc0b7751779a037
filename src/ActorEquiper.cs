/*
 * Abstract hooks that a subclass implements to react when its actor is equipped or unequipped.
 */
using UnityEngine;

public abstract class ActorEquiper : MonoBehaviour
{
    public abstract void Equipped();
    public abstract void Unequipped();
}
